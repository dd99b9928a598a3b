using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Documenti.Ricevuta;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le testate delle ricevute (tabTestateRicevute), con le loro righe e pagamenti e i passi di fidelity e coupon fatti nel cloud.
    /// </summary>
    public class TabTestateRicevutePortingService : BaseUploadPortingService<RicevutaDtoSave, RicevutaDtoSave, RicevutaDto>
    {
        public TabTestateRicevutePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestateRicevute";

        protected override string[] ChiaviTabellaDue => new[] { "idTestata" };

        protected override string ColonneDto => DocumentiDue.TestataVendita("idMagazzino", "Cassa", "IdTessera", "GuidDocumento");

        /// <summary>
        /// La riga DUE della ricevuta, con gli IdCloud del magazzino e del cliente; null se non c'è più.
        /// </summary>
        public tabTestateRicevute GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new tabTestateRicevute { IdCloudMagazzino = (long?)rigaDue["MagazzinoId"], IdCloudSoggetto = (long?)rigaDue["SoggettoId"] }, rigaDue);
        }

        public List<int> GetIdTabDettaglioRicevuteFromIdTestata(DueKeyWrapper dueKeyWrapper)
        {
            return LeggiColonnaDue<int>("SELECT IdDettaglio FROM tabDettaglioRicevute WHERE IdTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        public List<int> GetIdTabPagamentiRicevuteFromIdTestata(DueKeyWrapper dueKeyWrapper)
        {
            return LeggiColonnaDue<int>("SELECT Id FROM tabPagamentiRicevute WHERE IdTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        #region Fidelity e coupon eseguiti nel cloud
        public void AggiornaIsTransazioneFidelityEseguitaDue(int idTestata, bool valore = true)
        {
            EseguiDue(ContextChangeTracking + "UPDATE tabTestateRicevute SET Zefiro_IsTransazioneFidelityEseguita = @Valore WHERE idTestata = @Id", new { Id = idTestata, Valore = valore });
        }

        public void AggiornaIsTransazioneCouponEseguitaDue(int idTestata, bool valore = true)
        {
            EseguiDue(ContextChangeTracking + "UPDATE tabTestateRicevute SET Zefiro_IsTransazioneCouponEseguita = @Valore WHERE idTestata = @Id", new { Id = idTestata, Valore = valore });
        }

        /// <summary>
        /// La riga (tabDettaglioRicevute) il cui coupon rientrato è stato bruciato nel cloud.
        /// </summary>
        public void AggiornaIsBruciaturaCouponEseguitaEseguitaDue(int idDettaglio, bool valore = true)
        {
            EseguiDue(ContextChangeTracking + "UPDATE tabDettaglioRicevute SET Zefiro_IsBruciaturaCouponEseguita = @Valore WHERE IdDettaglio = @Id", new { Id = idDettaglio, Valore = valore });
        }
        #endregion
    }
}
