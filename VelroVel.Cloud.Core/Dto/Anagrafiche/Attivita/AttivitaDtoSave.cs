/*
 * Write shape of an Attivita with the same optional fields as AttivitaDto. Every time, quantity
 * and id here is nullable, so an activity may be saved with none of them.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;


namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Attivita
{
    public class AttivitaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long? ProdottoId { get; set; }
        public decimal? TempoSvolgimentoInMinuti { get; set; }
        public decimal? TempoNonProduttivoInMinuti { get; set; }
        public decimal? TempoSvolgimentoInSecondi { get; set; }
        public decimal? TempoNonProduttivoInSecondi { get; set; }
        public decimal? Quantita { get; set; }
        public long? UnitaMisuraQuantitaId { get; set; }
        public string Note { get; set; }
    }
}
