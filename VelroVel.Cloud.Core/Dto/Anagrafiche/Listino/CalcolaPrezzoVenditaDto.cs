/*
 * Minimal price calculation input keyed by product id and quantity. It has an optional customer,
 * supplier and list and a fidelity flag, but no discount fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ProdottoBarcode;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Object;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Listino
{
    public class CalcolaPrezzoVenditaDto
    {        
        [Required]
        public long ProdottoId { get; set; }        
        /// <summary>
        /// Has no initialiser, so an omitted quantity is 0, unlike
        /// CalcolaPrezzoVenditaCondizioniDocumentoDto where it is 1.
        /// </summary>
        [Required]
        public decimal Quantita { get; set; }
        /// <summary>
        /// Local current time, captured at construction.
        /// </summary>
        public DateTime DataDocumento { get; set; } = DateTime.Now;
        public bool? IsCalcolaPartendoDaPrezzoLordo { get; set; }
        public long? SoggettoClienteId { get; set; }
        public long? SoggettoFornitoreId { get; set; }
        public bool IsApplyFidelity { get; set; }

        public long? ListinoId { get; set; }
    }
}
