/*
 * Holds a CaratteristicaMagazzino entry as Codice, Descrizione and a
 * TipoCaratteristicaMagazzinoType enum with a display string for that enum; the enum reads as its
 * zero member when unset.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CaratteristicaMagazzino {
    public class CaratteristicaMagazzinoDto : BaseAziendaEntityDto{
        public string TipoCaratteristicaMagazzinoTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }

        public TipoCaratteristicaMagazzinoType TipoCaratteristicaMagazzinoType { get; set; }
    }
}
