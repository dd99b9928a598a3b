namespace VelroVel.Cloud.Core.Object.NotificheApp
{
    /// <summary>
    /// Connection settings for the Dordator notification API, using username and password.
    /// </summary>
    public class DordatorNotificheAppOpzioneObject
    {
        #region >> [REGION PROPRIETA']

        public string BaseUrlApi { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        #endregion
    }
}
