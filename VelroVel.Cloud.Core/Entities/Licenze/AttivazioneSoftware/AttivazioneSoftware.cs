/*
 * Stores a CodiceLicenza per company, together with two strings A and B and a Note.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware
{
    public class AttivazioneSoftware : BaseAziendaEntity
    {
        public string CodiceLicenza { get; set; }
        public string A { get; set; }
        public string B { get; set; }

        public string Note { get; set; }
    }
}
