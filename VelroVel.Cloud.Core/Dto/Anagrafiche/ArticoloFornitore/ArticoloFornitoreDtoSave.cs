/*
 * Editable fields of a supplier-code record, matching ArticoloFornitoreDto minus
 * SoggettoDescrizione, Codice and Descrizione.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloFornitore
{
    public class ArticoloFornitoreDtoSave : BaseCodiceDescrizioneDtoSave
    {
        /// <summary>
        /// Non-nullable, so an omitted supplier id stays 0.
        /// </summary>
        public long SoggettoId { get; set; }
        public bool IsPredefinito { get; set; }
        public long? ArticoloId { get; set; }
        public int? TempoMedioConsegna { get; set; }
        public decimal? QuantitaMassimaEvadibileUnicoOrdineFornitore { get; set; }
    }
}
