/*
 * Price calculation input at document-line level. It names both product and article and carries a
 * quantity, a list retrieval mode and a discount.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Listino
{
    public class CalcolaPrezzoVenditaCondizioniDocumentoDto
    {
        /// <summary>
        /// ProdottoId and ArticoloId are both required, and neither is derived from the other here.
        /// </summary>
        [Required]
        public long ProdottoId { get; set; }
        [Required]
        public long ArticoloId { get; set; }
        /// <summary>
        /// Initialised to 1, so an omitted quantity prices a single unit.
        /// </summary>
        [Required]
        public decimal Quantita { get; set; } = 1;
        [Required]
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public bool? IsCalcolaPartendoDaPrezzoLordo { get; set; }
        public long? ListinoId { get; set; }
        public ScontoType ScontoType { get; set; }

        public string Sconto { get; set; }
        public long? SoggettoClienteId { get; set; }
        public long? SoggettoFornitoreId { get; set; }

    }
}
