/*
 * Holds three IsValorizza booleans, one each for the value, the TipoDocumentoCausaleDocumento and
 * the Magazzino, plus a free-text Note.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    public class ProprietaCausaleDocumento : BaseAziendaAnagraficaEntity
    {
        public bool IsValorizzaValore { get; set; }
        public bool IsValorizzaTipoDocumentoCausaleDocumento { get; set; }
        public bool IsValorizzaMagazzino { get; set; }

        public string Note { get; set; }
    }
}
