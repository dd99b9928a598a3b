/*
 * Maps payment rows of tabPagamentiRicevute, keyed by Id, to RicevutaPagamento DTOs, with reading
 * and mapping left to the base service.
 */
using VelroVel.Cloud.Core.Dto.Documenti.RicevutaPagamento;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// I pagamenti delle ricevute (tabPagamentiRicevute).
    /// </summary>
    public class TabPagamentiRicevutePortingService : BaseUploadPortingService<RicevutaPagamentoDtoSave, RicevutaPagamentoDtoSave, RicevutaPagamentoDto>
    {
        public TabPagamentiRicevutePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabPagamentiRicevute";

        protected override string[] ChiaviTabellaDue => new[] { "Id" };

        /// <summary>
        /// RicevutaId resolves through the payment's testata in tabTestateRicevute; Pagamento
        /// appends the shared payment columns.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.DiTestataNonNullo("RicevutaId", "tabTestateRicevute"),
            DocumentiDue.Pagamento);
    }
}
