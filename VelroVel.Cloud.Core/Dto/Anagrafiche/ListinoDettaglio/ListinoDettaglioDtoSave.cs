/*
 * Write payload for a ListinoDettaglio row: the price list, product, tax ids, discount, and four
 * pairs of without-tax and with-tax prices.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ListinoDettaglio
{
    public class ListinoDettaglioDtoSave : BaseEntityDtoSave
    {
        public long? AziendaId { get; set; }
        public long ListinoId { get; set; }
        public long ProdottoId { get; set; }
        /// <summary>
        /// Both prices of each pair are sent independently; this type does not derive one from the
        /// other.
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        /// <summary>
        /// String discount paired with ScontoType.
        /// </summary>
        public string Sconto { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        public long? ImpostaId { get; set; }
        public long? ImpostaAsportoId { get; set; }
        public decimal PrezzoUnitarioAggiuntaSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioAggiuntaSenzaScontoConImposta { get; set; }
        public decimal PrezzoUnitarioDiminuzioneSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioDiminuzioneSenzaScontoConImposta { get; set; }

        public ListinoDettaglioDtoSave()
        {
        }
    }
}
