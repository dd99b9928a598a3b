/*
 * Carries a CodiceLicenza with an optional AziendaId and the FieldA and FieldB payloads.
 */
namespace VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware
{
    public class AttivazioneLicenzaObject
    {
        public long? AziendaId { get; set; }
        public string CodiceLicenza { get; set; }
        public FieldA FieldA { get; set; }
        public FieldB FieldB { get; set; }
    }
}
