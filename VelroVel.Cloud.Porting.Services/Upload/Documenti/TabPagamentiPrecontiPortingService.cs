/*
 * Maps rows of tabPagamentiPreconti, keyed by the single Id column, to payment DTOs for upload;
 * the base service builds its reads from TabellaDue, ChiaviTabellaDue and ColonneDto. A row
 * belongs to a preconto or to a scontrino non fiscale, depending on the IsScontrinoNonFiscale flag
 * of its testata. IsPreconto tells the two apart. The region gives the scontrino non fiscale case
 * its own path, mapping to ScontrinoNonFiscalePagamento DTOs and keeping its IdCloud in the
 * separate IdCloudScontrinoNonFiscale column.
 */
using System;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoPagamento;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscalePagamento;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// I pagamenti dei preconti e degli scontrini non fiscali (tabPagamentiPreconti).
    /// </summary>
    public class TabPagamentiPrecontiPortingService : BaseUploadPortingService<PrecontoPagamentoDtoSave, PrecontoPagamentoDtoSave, PrecontoPagamentoDto>
    {
        public TabPagamentiPrecontiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabPagamentiPreconti";

        protected override string[] ChiaviTabellaDue => new[] { "Id" };

        /// <summary>
        /// Both testata references go through tabTestatePreconti. The second also names
        /// IdCloudScontrinoNonFiscale, so one column list serves both the preconto and the
        /// scontrino non fiscale mapping.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.DiTestataNonNullo("PrecontoId", "tabTestatePreconti"),
            DocumentiDue.DiTestataNonNullo("ScontrinoNonFiscaleId", "tabTestatePreconti", "IdCloudScontrinoNonFiscale"),
            DocumentiDue.Pagamento);

        /// <summary>
        /// Se il pagamento è di un preconto, non di uno scontrino non fiscale (la sua testata).
        /// </summary>
        public bool IsPreconto(int id)
        {
            // The count matches only a payment whose testata has IsScontrinoNonFiscale = 1, so 0
            // means preconto. An unknown payment Id, or a payment whose testata is missing (inner
            // JOIN), also counts 0 and returns true.
            return Convert.ToInt32(EseguiDue("SELECT COUNT(*) FROM tabPagamentiPreconti p JOIN tabTestatePreconti t ON t.idTestata = p.IdTestata WHERE p.Id = @Id AND t.IsScontrinoNonFiscale = 1", new { Id = id })) == 0;
        }

        #region I pagamenti degli scontrini non fiscali: ScontrinoNonFiscalePagamento, con l'IdCloud in IdCloudScontrinoNonFiscale
        public ScontrinoNonFiscalePagamentoDtoSave FromDbToDtoInsertScontrinoNonFiscale(DueKeyWrapper dueKeyWrapper, ScontrinoNonFiscalePagamentoDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // Returns null when the row no longer exists, so callers must handle null. Otherwise
            // the same row is mapped to the scontrino non fiscale DTO type instead of
            // PrecontoPagamentoDtoSave.
            return rigaDue == null ? null : FromRigaDue<ScontrinoNonFiscalePagamentoDtoSave>(rigaDue, entityDto);
        }

        public ScontrinoNonFiscalePagamentoDtoSave FromDbToDtoUpdateScontrinoNonFiscale(DueKeyWrapper dueKeyWrapper, ScontrinoNonFiscalePagamentoDto entityDto = null)
        {
            // Insert and update build the identical DTO.
            return FromDbToDtoInsertScontrinoNonFiscale(dueKeyWrapper, entityDto);
        }

        public long? GetIdCloudFromChiaveTabellaDueScontrinoNonFiscale(DueKeyWrapper dueKeyWrapper)
        {
            // Only the first int key is used, matching the single Id key column.
            return LeggiLongDue("SELECT IdCloudScontrinoNonFiscale FROM tabPagamentiPreconti WHERE Id = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        public void AggiornaIdCloudDueScontrinoNonFiscale(DueKeyWrapper dueKeyWrapper)
        {
            // Writes the wrapper's IdCloud under the ContextChangeTracking prefix, as the other
            // IdCloud and flag writes here do; RefreshFatturaAccompagnatoria leaves it off so that
            // its touch is seen by the next load.
            EseguiDue(ContextChangeTracking + "UPDATE tabPagamentiPreconti SET IdCloudScontrinoNonFiscale = @Valore WHERE Id = @Id", new { Id = dueKeyWrapper.IntKeys[0], Valore = dueKeyWrapper.IdCloud });
        }
        #endregion
    }
}
