/*
 * Maps invoice payment deadlines from tabScadenzePagamenti, keyed by uppercase ID, to
 * FatturaPagamento DTOs.
 */
using VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamento;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le scadenze dei pagamenti delle fatture (tabScadenzePagamenti).
    /// </summary>
    public class TabScadenzePagamentiPortingService : BaseUploadPortingService<FatturaPagamentoDtoSave, FatturaPagamentoDtoSave, FatturaPagamentoDto>
    {
        public TabScadenzePagamentiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabScadenzePagamenti";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// ModalitaIncassoId matches ModalitaIncasso.Id to the row's IdPagamento. The row's
        /// DataPagamento is exposed under the DTO name DataScadenza.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.DiTestataNonNullo("FatturaId", "tabTestateFatture"),
            DocumentiDue.RifNonNullo("ModalitaIncassoId", "ModalitaIncasso", "Id", "IdPagamento"),
            "t.DataPagamento AS DataScadenza");
    }
}
