namespace VelroVel.Cloud.Porting.Services.Base
{
    /// <summary>
    /// Le colonne di CHANGETABLE(CHANGES ...) comuni a ogni tabella: le classi *ChangeTracking aggiungono le chiavi.
    /// </summary>
    public class BaseChangeTracking
    {
        public string SYS_CHANGE_OPERATION { get; set; }
        public long? SYS_CHANGE_VERSION { get; set; }
        public long? SYS_CHANGE_CREATION_VERSION { get; set; }
    }
}
