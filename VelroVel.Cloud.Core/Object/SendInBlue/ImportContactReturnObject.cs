/*
 * Returns optional SendInBlueListId and SendInBlueProcessId plus the string
 * SendInBlueRegistroImportazioneCodice; each may be null.
 */
namespace VelroVel.Cloud.Core.Object.SendInBlue
{
    public class ImportContactReturnObject
    {
        public long? SendInBlueListId { get; set; }
        public long? SendInBlueProcessId { get; set; }
        public string SendInBlueRegistroImportazioneCodice { get; set; }
    }
}
