/*
 * Read model for a Listino: code, description, validity window, currency, default and web flags,
 * and a TipologiaListinoType. It also carries an optional parent listino with that parent's code
 * and description flattened in.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Listino
{
    public class ListinoDto : BaseAziendaEntityDto
    {
        public string TipologiaListinoTypeDescrizione { get; set; }
        /// <summary>
        /// When ListinoPadreId is null there is no parent, so these two strings have nothing to
        /// describe.
        /// </summary>
        public string ListinoPadreCodice { get; set; }
        public string ListinoPadreDescrizione { get; set; }
        public long? ListinoPadreId { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? ValutaId { get; set; }
        /// <summary>
        /// Both bounds are nullable, so the validity window can be open at either end.
        /// </summary>
        public DateTime? DataInizioValidita { get; set; }
        public DateTime? DataFineValidita { get; set; }
        public bool IsPredefinito { get; set; }
        public bool IsWeb { get; set; }
        public bool IsWebPredefinito { get; set; }
        public string Note { get; set; }
        public TipologiaListinoType TipologiaListinoType { get; set; }      
    }
}
