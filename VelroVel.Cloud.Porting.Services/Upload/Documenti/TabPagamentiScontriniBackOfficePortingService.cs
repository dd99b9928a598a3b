/*
 * Maps rows of tabPagamentiScontriniBackOffice, keyed by the lowercase id column, to payment DTOs
 * for upload. A row belongs to a scontrino or to a preconto, depending on the IsPreconto flag of
 * its testata in tabTestateScontrini, and IsScontrino tells the two apart. The region gives the
 * preconto case a parallel path that maps to PrecontoPagamento DTOs and keeps its IdCloud in
 * IdCloudPreconto.
 */
using System;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoPagamento;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoPagamento;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// I pagamenti degli scontrini e dei preconti (tabPagamentiScontriniBackOffice).
    /// </summary>
    public class TabPagamentiScontriniBackOfficePortingService : BaseUploadPortingService<ScontrinoPagamentoDtoSave, ScontrinoPagamentoDtoSave, ScontrinoPagamentoDto>
    {
        public TabPagamentiScontriniBackOfficePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabPagamentiScontriniBackOffice";

        /// <summary>
        /// Lowercase "id" matches the column spelled p.id and id in the queries below.
        /// </summary>
        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// Both testata references go through tabTestateScontrini; the second names IdCloudPreconto
        /// for the preconto mapping.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.DiTestataNonNullo("ScontrinoId", "tabTestateScontrini"),
            DocumentiDue.DiTestataNonNullo("PrecontoId", "tabTestateScontrini", "IdCloudPreconto"),
            DocumentiDue.Pagamento);

        /// <summary>
        /// Se il pagamento è di uno scontrino, non di un preconto (la sua testata).
        /// </summary>
        public bool IsScontrino(int id)
        {
            // Counts only payments whose testata has IsPreconto = 1, so 0 means scontrino. An
            // unknown id, or a missing testata (inner JOIN), also gives 0 and true.
            return Convert.ToInt32(EseguiDue("SELECT COUNT(*) FROM tabPagamentiScontriniBackOffice p JOIN tabTestateScontrini t ON t.idTestata = p.IdTestata WHERE p.id = @Id AND t.IsPreconto = 1", new { Id = id })) == 0;
        }

        #region I pagamenti dei preconti: PrecontoPagamento, con l'IdCloud in IdCloudPreconto
        public PrecontoPagamentoDtoSave FromDbToDtoInsertPreconto(DueKeyWrapper dueKeyWrapper, PrecontoPagamentoDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // Returns null when the row is gone; otherwise the row is mapped to
            // PrecontoPagamentoDtoSave instead of the class's scontrino DTO.
            return rigaDue == null ? null : FromRigaDue<PrecontoPagamentoDtoSave>(rigaDue, entityDto);
        }

        public PrecontoPagamentoDtoSave FromDbToDtoUpdatePreconto(DueKeyWrapper dueKeyWrapper, PrecontoPagamentoDto entityDto = null)
        {
            // Update returns the same DTO as insert.
            return FromDbToDtoInsertPreconto(dueKeyWrapper, entityDto);
        }

        public long? GetIdCloudFromChiaveTabellaDuePreconto(DueKeyWrapper dueKeyWrapper)
        {
            // Keyed by the first int key only, the single id column.
            return LeggiLongDue("SELECT IdCloudPreconto FROM tabPagamentiScontriniBackOffice WHERE id = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        public void AggiornaIdCloudDuePreconto(DueKeyWrapper dueKeyWrapper)
        {
            // Stores the wrapper's IdCloud in IdCloudPreconto, not in the scontrino link.
            EseguiDue(ContextChangeTracking + "UPDATE tabPagamentiScontriniBackOffice SET IdCloudPreconto = @Valore WHERE id = @Id", new { Id = dueKeyWrapper.IntKeys[0], Valore = dueKeyWrapper.IdCloud });
        }
        #endregion
    }
}
