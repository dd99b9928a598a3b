/*
 * Connection settings for the web-app notification API: a base URL and a token.
 */
namespace VelroVel.Cloud.Core.Object.NotificheApp
{
    public class WebAppNotificheAppOpzioneObject
    {
        #region >> [REGION PROPRIETA']

        public string BaseUrlApi { get; set; }
        public string Token { get; set; }

        #endregion
    }
}
