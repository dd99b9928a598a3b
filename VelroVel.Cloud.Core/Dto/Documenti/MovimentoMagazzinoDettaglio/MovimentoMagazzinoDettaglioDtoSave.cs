/*
 * Carries one warehouse movement row for saving. It holds the parent movement id and the row's
 * position, a product id or free description, and quantity and unit. It also holds sale prices
 * with and without tax, purchase prices, discount and tax references. None of these values is
 * computed or checked here.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoDettaglio
{
    public class MovimentoMagazzinoDettaglioDtoSave : BaseEntityDtoSave
    {
        public long MovimentoMagazzinoId { get; set; }
        /// <summary>
        /// The row's position within its parent movement, 0 when unset.
        /// </summary>
        public int OrdineDettaglio { get; set; }
        public long? ProdottoId { get; set; }
        public long? CausaleRigaDocumentoId { get; set; }
        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }
        public decimal Quantita { get; set; }
        public long? UnitaMisuraId { get; set; }
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        /// <summary>
        /// The discount is text paired with ScontoType and is not parsed here.
        /// </summary>
        public string Sconto { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        public long? ImpostaId { get; set; }
        public ScontoType ScontoType { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// An optional link to another row of the same kind. Nothing here checks that the row
        /// exists.
        /// </summary>
        public long? MovimentoMagazzinoDettaglioCollegatoId { get; set; }
        public decimal? QuantitaCollo { get; set; }
    }
}
