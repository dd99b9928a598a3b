/*
 * Uploads tabDettaglioPreconti rows, keyed by IdDettaglio, which stand for two cloud entities:
 * preconto lines and non-fiscal receipt lines, the latter with their cloud id kept in
 * IdCloudScontrinoNonFiscale. IsPreconto tells them apart by the header's IsScontrinoNonFiscale
 * flag. The region methods build the non-fiscal DTO from the local row, read its stored cloud id
 * and write it back.
 */
using System;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscaleDettaglio;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe dei preconti e degli scontrini non fiscali (tabDettaglioPreconti).
    /// </summary>
    public class TabDettaglioPrecontiPortingService : BaseUploadPortingService<PrecontoDettaglioDtoSave, PrecontoDettaglioDtoSave, PrecontoDettaglioDto>
    {
        public TabDettaglioPrecontiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDettaglioPreconti";

        protected override string[] ChiaviTabellaDue => new[] { "IdDettaglio" };

        /// <summary>
        /// Both header links read the same tabTestatePreconti row. For IdTestata 12, PrecontoId is
        /// that row's IdCloud and ScontrinoNonFiscaleId is its IdCloudScontrinoNonFiscale, each
        /// NULL if unset.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.DiTestata("PrecontoId", "tabTestatePreconti"),
            DocumentiDue.DiTestata("ScontrinoNonFiscaleId", "tabTestatePreconti", "IdCloudScontrinoNonFiscale"),
            DocumentiDue.RigaVendita("Barcode"));

        /// <summary>
        /// Se la riga è di un preconto, non di uno scontrino non fiscale (la sua testata).
        /// </summary>
        public bool IsPreconto(int idDettaglio)
        {
            // A row counts as a preconto unless it joins a header with IsScontrinoNonFiscale = 1.
            // A missing row or header gives count 0, and so true.
            return Convert.ToInt32(EseguiDue("SELECT COUNT(*) FROM tabDettaglioPreconti r JOIN tabTestatePreconti t ON t.idTestata = r.IdTestata WHERE r.IdDettaglio = @Id AND t.IsScontrinoNonFiscale = 1", new { Id = idDettaglio })) == 0;
        }

        /// <summary>
        /// La testata della riga; null se la riga non c'è più.
        /// </summary>
        public int? GetIdTestataPreconto(DueKeyWrapper dueKeyWrapper)
        {
            return (int?)GetRigaDue(dueKeyWrapper)?.GetValue("IdTestata", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// La riga DUE; null se non c'è più.
        /// </summary>
        public tabDettaglioPreconti GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new tabDettaglioPreconti(), rigaDue);
        }

        #region Le righe degli scontrini non fiscali: ScontrinoNonFiscaleDettaglio, con l'IdCloud in IdCloudScontrinoNonFiscale
        public ScontrinoNonFiscaleDettaglioDtoSave FromDbToDtoInsertScontrinoNonFiscale(DueKeyWrapper dueKeyWrapper, ScontrinoNonFiscaleDettaglioDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // FromRigaDue fills the non-fiscal receipt DTO from the same local row, passing
            // entityDto on; a vanished row gives null.
            return rigaDue == null ? null : FromRigaDue<ScontrinoNonFiscaleDettaglioDtoSave>(rigaDue, entityDto);
        }

        public ScontrinoNonFiscaleDettaglioDtoSave FromDbToDtoUpdateScontrinoNonFiscale(DueKeyWrapper dueKeyWrapper, ScontrinoNonFiscaleDettaglioDto entityDto = null)
        {
            // Insert and update build the same DTO.
            return FromDbToDtoInsertScontrinoNonFiscale(dueKeyWrapper, entityDto);
        }

        public long? GetIdCloudFromChiaveTabellaDueScontrinoNonFiscale(DueKeyWrapper dueKeyWrapper)
        {
            // Reads IdCloudScontrinoNonFiscale for the row IntKeys[0], which is the non-fiscal
            // receipt's cloud id rather than the preconto line's.
            return LeggiLongDue("SELECT IdCloudScontrinoNonFiscale FROM tabDettaglioPreconti WHERE IdDettaglio = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        public void AggiornaIdCloudDueScontrinoNonFiscale(DueKeyWrapper dueKeyWrapper)
        {
            // Stores dueKeyWrapper.IdCloud as the non-fiscal line's cloud id on the row
            // IntKeys[0], with the ContextChangeTracking text sent before the UPDATE in the same
            // batch.
            EseguiDue(ContextChangeTracking + "UPDATE tabDettaglioPreconti SET IdCloudScontrinoNonFiscale = @Valore WHERE IdDettaglio = @Id", new { Id = dueKeyWrapper.IntKeys[0], Valore = dueKeyWrapper.IdCloud });
        }
        #endregion
    }
}
