using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Documenti.Preconto;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscale;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le testate dei preconti e degli scontrini non fiscali (tabTestatePreconti; IsScontrinoNonFiscale dice quali sono scontrini non fiscali), con le loro righe e pagamenti e i passi di fidelity e coupon fatti nel cloud.
    /// </summary>
    public class TabTestatePrecontiPortingService : BaseUploadPortingService<PrecontoDtoSave, PrecontoDtoSave, PrecontoDto>
    {
        public TabTestatePrecontiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestatePreconti";

        protected override string[] ChiaviTabellaDue => new[] { "idTestata" };

        protected override string ColonneDto => DocumentiDue.TestataVendita("idMagazzino", "Cassa", "IdTessera", "GuidDocumento");

        /// <summary>
        /// Se la testata è un preconto, non uno scontrino non fiscale; una testata che non c'è più conta come preconto.
        /// </summary>
        public bool IsPreconto(int idTestata)
        {
            return Convert.ToInt32(EseguiDue("SELECT COUNT(*) FROM tabTestatePreconti WHERE idTestata = @Id AND IsScontrinoNonFiscale = 1", new { Id = idTestata })) == 0;
        }

        /// <summary>
        /// La riga DUE della testata, con gli IdCloud del magazzino e del cliente; null se non c'è più.
        /// </summary>
        public tabTestatePreconti GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new tabTestatePreconti { IdCloudMagazzino = (long?)rigaDue["MagazzinoId"], IdCloudSoggetto = (long?)rigaDue["SoggettoId"] }, rigaDue);
        }

        public List<int> GetIdTabDettaglioPrecontiFromIdTestata(DueKeyWrapper dueKeyWrapper)
        {
            return LeggiColonnaDue<int>("SELECT IdDettaglio FROM tabDettaglioPreconti WHERE IdTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        public List<int> GetIdTabPagamentiPrecontiFromIdTestata(DueKeyWrapper dueKeyWrapper)
        {
            return LeggiColonnaDue<int>("SELECT Id FROM tabPagamentiPreconti WHERE IdTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        #region Fidelity e coupon eseguiti nel cloud
        public void AggiornaIsTransazioneFidelityEseguitaDue(int idTestata, bool valore = true)
        {
            EseguiDue(ContextChangeTracking + "UPDATE tabTestatePreconti SET Zefiro_IsTransazioneFidelityEseguita = @Valore WHERE idTestata = @Id", new { Id = idTestata, Valore = valore });
        }

        public void AggiornaIsTransazioneCouponEseguitaDue(int idTestata, bool valore = true)
        {
            EseguiDue(ContextChangeTracking + "UPDATE tabTestatePreconti SET Zefiro_IsTransazioneCouponEseguita = @Valore WHERE idTestata = @Id", new { Id = idTestata, Valore = valore });
        }

        /// <summary>
        /// La riga (tabDettaglioPreconti) il cui coupon rientrato è stato bruciato nel cloud.
        /// </summary>
        public void AggiornaIsBruciaturaCouponEseguitaEseguitaDue(int idDettaglio, bool valore = true)
        {
            EseguiDue(ContextChangeTracking + "UPDATE tabDettaglioPreconti SET Zefiro_IsBruciaturaCouponEseguita = @Valore WHERE IdDettaglio = @Id", new { Id = idDettaglio, Valore = valore });
        }
        #endregion

        #region Gli scontrini non fiscali: ScontrinoNonFiscale, con l'IdCloud in IdCloudScontrinoNonFiscale
        public ScontrinoNonFiscaleDtoSave FromDbToDtoInsertScontrinoNonFiscale(DueKeyWrapper dueKeyWrapper, ScontrinoNonFiscaleDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : FromRigaDue<ScontrinoNonFiscaleDtoSave>(rigaDue, entityDto);
        }

        public ScontrinoNonFiscaleDtoSave FromDbToDtoUpdateScontrinoNonFiscale(DueKeyWrapper dueKeyWrapper, ScontrinoNonFiscaleDto entityDto = null)
        {
            return FromDbToDtoInsertScontrinoNonFiscale(dueKeyWrapper, entityDto);
        }

        public long? GetIdCloudFromChiaveTabellaDueScontrinoNonFiscale(DueKeyWrapper dueKeyWrapper)
        {
            return LeggiLongDue("SELECT IdCloudScontrinoNonFiscale FROM tabTestatePreconti WHERE idTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        public void AggiornaIdCloudDueScontrinoNonFiscale(DueKeyWrapper dueKeyWrapper)
        {
            EseguiDue(ContextChangeTracking + "UPDATE tabTestatePreconti SET IdCloudScontrinoNonFiscale = @Valore WHERE idTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0], Valore = dueKeyWrapper.IdCloud });
        }
        #endregion
    }
}
