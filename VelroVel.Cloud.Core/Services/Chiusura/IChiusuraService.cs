namespace VelroVel.Cloud.Core.Services.Chiusura
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api

    using VelroVel.Cloud.Core.Dto.Chiusura;
    using VelroVel.Cloud.Core.Entities.Chiusura;
    using VelroVel.Cloud.Core.Services.Base;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Definisce le funzionalità core dei servizi per l'entità presente
    /// </summary>
    public interface IChiusuraService : IBaseAziendaService<Chiusura>
    {
        /// <summary>
        /// Ricava i riepilogo delle chiusure per data cassa per il magazzino correntemente selezionato
        /// </summary>
        /// <param name="dataInizio">Filtro per data cassa inizio</param>
        /// <param name="dataFine">Filtro per data cassa fine</param>
        /// <returns>
        /// Ritorna una lista dei riepilogo delle chiusure per data cassa per il magazzino correntemente selezionato
        /// </returns>
        Task<IEnumerable<ChiusureRiepilogoPerDataCassaEMagazzinoDto>> ChiusureRiepilogoPerDataCassaEMagazzinoAsync(DateTime? dataInizio, DateTime? dataFine);

        /// <summary>
        /// Ricava i totali delle chiusure selezionate
        /// </summary>
        /// <param name="testateIdCsv">CSV con gli id delle chiusure separati dalla ,</param>
        /// <returns>Ritorna una lista con i totali delle chiusure selezionate</returns>
        Task<IEnumerable<ChiusureTotaliSelezionatiDto>> ChiusureTotaliSelezionatiAsync(string testateIdCsv);

        /// <summary>
        /// Ricava la lista del totali delle chiusure selezionate per differenze
        /// </summary>
        /// <param name="testateIdCsv">CSV con gli id delle chiusure separati dalla ,</param>
        /// <returns>Ritorna una lista del totali delle chiusure selezionate per differenze</returns>
        Task<IEnumerable<ChiusureTotaliSelezionatiPerDifferenzeDto>> ChiusureTotaliSelezionatiPerDifferenzeAsync(string testateIdCsv);

        /// <summary>
        /// Ricava la lista del totali delle chiusure selezionate per movimenti cassetto
        /// </summary>
        /// <param name="testateIdCsv">CSV con gli id delle chiusure separati dalla ,</param>
        /// <returns>Ritorna una lista del totali delle chiusure selezionate per movimenti cassetto</returns>
        Task<IEnumerable<ChiusureTotaliSelezionatiPerMovimentiCassettoDto>> ChiusureTotaliSelezionatiPerMovimentiCassettoAsync(string testateIdCsv);

        /// <summary>
        /// Ricava la lista del totali delle chiusure selezionate per tipo documento
        /// </summary>
        /// <param name="testateIdCsv">CSV con gli id delle chiusure separati dalla ,</param>
        /// <returns>Ritorna una lista del totali delle chiusure selezionate per tipo documento</returns>
        Task<IEnumerable<ChiusureTotaliSelezionatiPerTipoDocumentoDto>> ChiusureTotaliSelezionatiPerTipoDocumentoAsync(string testateIdCsv);

        /// <summary>
        /// Ricava la lista del totali delle chiusure selezionate per tipo pagamento
        /// </summary>
        /// <param name="testateIdCsv">CSV con gli id delle chiusure separati dalla ,</param>
        /// <returns>Ritorna una lista del totali delle chiusure selezionate per tipo pagamento</returns>
        Task<IEnumerable<ChiusureTotaliSelezionatiPerTipoPagamentoDto>> ChiusureTotaliSelezionatiPerTipoPagamentoAsync(string testateIdCsv);

        /// <summary>
        /// Ricava la lista del totali delle chiusure selezionate per utente
        /// </summary>
        /// <param name="testateIdCsv">CSV con gli id delle chiusure separati dalla ,</param>
        /// <returns>Ritorna una lista del totali delle chiusure selezionate per utente</returns>
        Task<IEnumerable<ChiusureTotaliSelezionatiPerUtenteDto>> ChiusureTotaliSelezionatiPerUtenteAsync(string testateIdCsv);

        /// <summary>
        /// Ricava la lista del totali delle chiusure selezionate per aliquota iva
        /// </summary>
        /// <param name="testateIdCsv">CSV con gli id delle chiusure separati dalla ,</param>
        /// <returns>Ritorna una lista del totali delle chiusure selezionate per aliquota iva</returns>
        Task<IEnumerable<ChiusureTotaliSelezionatiPerAliquotaIvaDto>> ChiusureTotaliSelezionatiPerAliquotaIvaAsync(string testateIdCsv);

        /// <summary>
        /// Ricava la lista del totali delle chiusure selezionate per conteggi cassetto
        /// </summary>
        /// <param name="testateIdCsv">CSV con gli id delle chiusure separati dalla ,</param>
        /// <returns>Ritorna una lista del totali delle chiusure selezionate per conteggi cassetto</returns>
        Task<IEnumerable<ChiusureConteggiCassettoDto>> ChiusureConteggiCassettoAsync(string testateIdCsv);
    }

#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
