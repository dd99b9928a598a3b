/*
 * Uploads tabDettaglioScontrini rows, keyed by IdDettaglio, which stand for two cloud entities:
 * receipt lines and preconto lines, the latter with their cloud id kept in IdCloudPreconto.
 * IsScontrino tells them apart by the header's IsPreconto flag. The region methods build the
 * preconto DTO, read its cloud id and write it back.
 */
using System;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoDettaglio;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe degli scontrini e dei preconti (tabDettaglioScontrini).
    /// </summary>
    public class TabDettaglioScontriniPortingService : BaseUploadPortingService<ScontrinoDettaglioDtoSave, ScontrinoDettaglioDtoSave, ScontrinoDettaglioDto>
    {
        public TabDettaglioScontriniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDettaglioScontrini";

        protected override string[] ChiaviTabellaDue => new[] { "IdDettaglio" };

        /// <summary>
        /// ScontrinoId and PrecontoId come from one tabTestateScontrini row, as its IdCloud and
        /// IdCloudPreconto, and stay NULL where unset. ProdottoId uses the dish when no article
        /// variant matches.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.DiTestata("ScontrinoId", "tabTestateScontrini"),
            DocumentiDue.DiTestata("PrecontoId", "tabTestateScontrini", "IdCloudPreconto"),
            DocumentiDue.RigaVendita("Barcode"));

        /// <summary>
        /// Se la riga è di uno scontrino, non di un preconto (la sua testata).
        /// </summary>
        public bool IsScontrino(int idDettaglio)
        {
            // Example: a row whose header has IsPreconto = 1 counts 1, so it is not a receipt
            // line. No matching row counts 0 and gives true.
            return Convert.ToInt32(EseguiDue("SELECT COUNT(*) FROM tabDettaglioScontrini r JOIN tabTestateScontrini t ON t.idTestata = r.IdTestata WHERE r.IdDettaglio = @Id AND t.IsPreconto = 1", new { Id = idDettaglio })) == 0;
        }

        /// <summary>
        /// La testata della riga; null se la riga non c'è più.
        /// </summary>
        public int? GetIdTestataScontrino(DueKeyWrapper dueKeyWrapper)
        {
            return (int?)GetRigaDue(dueKeyWrapper)?.GetValue("IdTestata", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// La riga DUE; null se non c'è più.
        /// </summary>
        public tabDettaglioScontrini GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new tabDettaglioScontrini(), rigaDue);
        }

        #region Le righe dei preconti: PrecontoDettaglio, con l'IdCloud in IdCloudPreconto
        public PrecontoDettaglioDtoSave FromDbToDtoInsertPreconto(DueKeyWrapper dueKeyWrapper, PrecontoDettaglioDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // Builds a PrecontoDettaglioDtoSave from the row via FromRigaDue, passing entityDto
            // on; the result is null when the row is gone.
            return rigaDue == null ? null : FromRigaDue<PrecontoDettaglioDtoSave>(rigaDue, entityDto);
        }

        public PrecontoDettaglioDtoSave FromDbToDtoUpdatePreconto(DueKeyWrapper dueKeyWrapper, PrecontoDettaglioDto entityDto = null)
        {
            // Updates reuse the insert mapping unchanged.
            return FromDbToDtoInsertPreconto(dueKeyWrapper, entityDto);
        }

        public long? GetIdCloudFromChiaveTabellaDuePreconto(DueKeyWrapper dueKeyWrapper)
        {
            // Only IdCloudPreconto is read, so the receipt line's own cloud id plays no part here.
            return LeggiLongDue("SELECT IdCloudPreconto FROM tabDettaglioScontrini WHERE IdDettaglio = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        public void AggiornaIdCloudDuePreconto(DueKeyWrapper dueKeyWrapper)
        {
            // Writes dueKeyWrapper.IdCloud into IdCloudPreconto of the row IntKeys[0], with
            // ContextChangeTracking sent before the UPDATE in the same batch.
            EseguiDue(ContextChangeTracking + "UPDATE tabDettaglioScontrini SET IdCloudPreconto = @Valore WHERE IdDettaglio = @Id", new { Id = dueKeyWrapper.IntKeys[0], Valore = dueKeyWrapper.IdCloud });
        }
        #endregion
    }
}
