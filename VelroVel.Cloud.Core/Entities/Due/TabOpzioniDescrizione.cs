/*
 * Describes an option key with a nullable integer data type code, an Area, a Gruppo, a SottoGruppo
 * and a Descrizione text.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Due
{
    public class TabOpzioniDescrizione : BaseAziendaEntity
    {
        public string ChiaveOpzione { get; set; }
        public int? DataTypeOpzione { get; set; }
        public string Area { get; set; }
        public string Gruppo { get; set; }
        public string SottoGruppo { get; set; }
        public string Descrizione { get; set; }
    }
}
