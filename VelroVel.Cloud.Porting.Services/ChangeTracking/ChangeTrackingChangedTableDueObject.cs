namespace VelroVel.Cloud.Porting.Services.ChangeTracking
{
    /// <summary>
    /// Una tabella DUE con modifiche da caricare; TipoTabella dice se è una testata o un dettaglio di documento.
    /// </summary>
    public class ChangeTrackingChangedTableDueObject
    {
        public string TabellaDue { get; set; }
        public string TipoTabella { get; set; }
    }
}
