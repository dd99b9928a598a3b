/*
 * Maps tabTestateFatture rows, keyed by idTestata, to invoice DTOs for upload. GetRecordDue
 * returns the raw record with warehouse and customer cloud ids attached. Two readers list the ids
 * of the invoice's detail rows and payment deadlines. The region writes flags on the testata or on
 * a detail row once a fidelity or coupon step ran in the cloud.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Documenti.Fattura;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le testate delle fatture (tabTestateFatture), con le loro righe e scadenze e i passi di fidelity e coupon fatti nel cloud.
    /// </summary>
    public class TabTestateFatturePortingService : BaseUploadPortingService<FatturaDtoSave, FatturaDtoSave, FatturaDto>
    {
        public TabTestateFatturePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestateFatture";

        protected override string[] ChiaviTabellaDue => new[] { "idTestata" };

        /// <summary>
        /// TestataVendita takes this table's own names for warehouse, cash register, card and
        /// document GUID. The two Rif entries add the destination address and the linked warehouse
        /// movement.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.TestataVendita("idMagazzinoPartenza", "IdCassa", "IdTessera", "GuidDocumento"),
            DocumentiDue.Rif("SoggettoIndirizzoDestinatarioId", "tabDestinazioni", "idDestinazione", "IdDestinazione", "IdCloudSoggettoIndirizzoRagioneSociale"),
            DocumentiDue.Rif("MovimentoMagazzinoId", "tabTestateMagazzino", "IdTestata", "IdTestataMagazzino"));

        /// <summary>
        /// La riga DUE della fattura, con gli IdCloud del magazzino e del cliente; null se non c'è più.
        /// </summary>
        public tabTestateFatture GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // The two cloud ids are set on the new record before Popola copies the rest of the row
            // into it.
            return rigaDue == null ? null : Popola(new tabTestateFatture { IdCloudMagazzino = (long?)rigaDue["MagazzinoId"], IdCloudSoggetto = (long?)rigaDue["SoggettoId"] }, rigaDue);
        }

        public List<int> GetIdTabDettaglioFattureFromIdTestata(DueKeyWrapper dueKeyWrapper)
        {
            // Detail ids of the testata named by the first key.
            return LeggiColonnaDue<int>("SELECT IdDettaglio FROM tabDettaglioFatture WHERE IdTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        public List<int> GetIdTabScadenzePagamentiFromIdTestata(DueKeyWrapper dueKeyWrapper)
        {
            // Deadline ids use the uppercase ID column, the same key as
            // TabScadenzePagamentiPortingService.
            return LeggiColonnaDue<int>("SELECT ID FROM tabScadenzePagamenti WHERE IdTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        #region Fidelity e coupon eseguiti nel cloud
        public void AggiornaIsTransazioneFidelityEseguitaDue(int idTestata, bool valore = true)
        {
            // valore defaults to true; passing false clears the flag.
            EseguiDue(ContextChangeTracking + "UPDATE tabTestateFatture SET Zefiro_IsTransazioneFidelityEseguita = @Valore WHERE idTestata = @Id", new { Id = idTestata, Valore = valore });
        }

        public void AggiornaIsTransazioneCouponEseguitaDue(int idTestata, bool valore = true)
        {
            EseguiDue(ContextChangeTracking + "UPDATE tabTestateFatture SET Zefiro_IsTransazioneCouponEseguita = @Valore WHERE idTestata = @Id", new { Id = idTestata, Valore = valore });
        }

        /// <summary>
        /// La riga (tabDettaglioFatture) il cui coupon rientrato è stato bruciato nel cloud.
        /// </summary>
        public void AggiornaIsBruciaturaCouponEseguitaEseguitaDue(int idDettaglio, bool valore = true)
        {
            // Takes a detail id, not a wrapper, and writes to tabDettaglioFatture rather than to
            // the testata.
            EseguiDue(ContextChangeTracking + "UPDATE tabDettaglioFatture SET Zefiro_IsBruciaturaCouponEseguita = @Valore WHERE IdDettaglio = @Id", new { Id = idDettaglio, Valore = valore });
        }
        #endregion
    }
}
