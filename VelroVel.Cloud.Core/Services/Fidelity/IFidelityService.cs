using System.Collections.Generic;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Fidelity;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Fidelity
{
    /// <summary>
    /// Loyalty-card service: computes the amount (montante) earned on each document type, shows
    /// balances, confirms transactions and looks up parent cards.
    /// </summary>
    public interface IFidelityService : IBaseAziendaService<Entities.Fidelity.Fidelity>
    {
        #region Metodi calcolo montante fatture
        /// <summary>
        /// Calcola il montante di una fattura
        /// </summary>
        /// <param name="fattura"></param>
        /// <param name="fidelityTipoId"></param>
        /// <returns></returns>
        Task<List<FidelityTransazione>> CalcolaMontanteFatturaAsync(DocumentoSaldoFidelityObject fattura, long? fidelityTipoId);

        /// <summary>
        /// Calcola il montante in base allo scontrino
        /// </summary>
        /// <param name="scontrino"></param>
        /// <param name="fidelityTipoId"></param>
        /// <returns></returns>
        Task<List<FidelityTransazione>> CalcolaMontanteScontrinoAsync(DocumentoSaldoFidelityObject scontrino, long? fidelityTipoId);

        /// <summary>
        /// Calcola il montante in base al preconto
        /// </summary>
        /// <param name="preconto"></param>
        /// <param name="fidelityTipoId"></param>
        /// <returns></returns>
        Task<List<FidelityTransazione>> CalcolaMontantePrecontoAsync(DocumentoSaldoFidelityObject preconto, long? fidelityTipoId);

        /// <summary>
        /// Calcola il montante in base alla ricevuta
        /// </summary>
        /// <param name="ricevuta"></param>
        /// <param name="fidelityTipoId"></param>
        /// <returns></returns>
        Task<List<FidelityTransazione>> CalcolaMontanteRicevutaAsync(DocumentoSaldoFidelityObject ricevuta, long? fidelityTipoId);

        /// <summary>
        /// Calcola il montante di uno scontrino non fiscale
        /// </summary>
        /// <param name="scontrinoNonFiscale"></param>
        /// <returns></returns>
        Task<List<FidelityTransazione>> CalcolaMontanteScontrinoNonFiscaleAsync(DocumentoSaldoFidelityObject scontrinoNonFiscale, long? fidelityTipoId);
        #endregion

        #region Metodi per visualizzazione movimento
        /// <summary>
        /// Balance-display methods, one per document type; each takes its own input object and
        /// returns a SaldoFidelityObject.
        /// </summary>
        Task<SaldoFidelityObject> SaldoTesseraConFatturaAsync(SaldoFidelityConFatturaInputObject saldoTesseraConFatturaInputObject);

        /// <summary>
        /// Same as SaldoTesseraConFatturaAsync, but for a fiscal receipt (scontrino).
        /// </summary>
        Task<SaldoFidelityObject> SaldoTesseraConScontrinoAsync(SaldoFidelityConScontrinoInputObject saldoTesseraConScontrinoInputObject);

        /// <summary>
        /// Same as SaldoTesseraConFatturaAsync, but for a pre-bill (preconto).
        /// </summary>
        Task<SaldoFidelityObject> SaldoTesseraConPrecontoAsync(SaldoFidelityConPrecontoInputObject saldoTesseraConPrecontoInputObject);

        /// <summary>
        /// Same as SaldoTesseraConFatturaAsync, but for a ricevuta.
        /// </summary>
        Task<SaldoFidelityObject> SaldoTesseraConRicevutaAsync(SaldoFidelityConRicevutaInputObject saldoTesseraConRicevutaInputObject);

        /// <summary>
        /// Same as SaldoTesseraConFatturaAsync, but for a non-fiscal receipt.
        /// </summary>
        Task<SaldoFidelityObject> SaldoTesseraConScontrinoNonFiscaleAsync(SaldoFidelityConScontrinoNonFiscaleInputObject saldoTesseraConScontrinoNonFiscaleInputObject);
        #endregion

        #region Metodi aggiornamento montante
        /// <summary>
        /// Conferma transazione fidelity in base al documento
        /// </summary>
        /// <param name="confermaTransazioneFidelityConDocumentoInputObject"></param>
        /// <returns></returns>
        Task<ConfermaTransazioneFidelityOutputObject> ConfermaTransazioneFidelityDaDocumentoAsync(ConfermaTransazioneFidelityConDocumentoInputObject confermaTransazioneFidelityConDocumentoInputObject);

        /// <summary>
        /// Aggiorna montante fidelity
        /// </summary>
        /// <param name="aggiornaMontanteFidelityInputObject"> </param>
        /// <returns></returns>
        Task<AggiornaMontanteFidelityOutputObject> AggiornaMontanteFidelityAsync(AggiornaMontanteFidelityInputObject aggiornaMontanteFidelityInputObject);
        #endregion

        /// <summary>
        /// Recupera la tessera fidelity padre
        /// </summary>
        /// <param name="fidelityFiglio">Se passata e non padre viene aggiunta l'informazione di quale figlio ha generato quel padre</param>
        /// <param name="isConsideraAncheTessereNonAttive">Va considerato anche nella ricerca del padre per caricare eventuali punti maturati anche se non attive?</param>
        /// <param name="isConsideraAncheTessereScadute">Va considerato anche per il recupero del padre se la tessera risulta scaduta?</param>
        /// <returns></returns>
        Task<FidelityPadreFiglioObject> RecuperaFidelityPadreAsync(string codiceTesseraFidelity, Entities.Fidelity.Fidelity fidelityFiglio = null, bool isConsideraAncheTessereNonAttive = false, bool isConsideraAncheTessereScadute = false);

        /// <summary>
        /// Recupera le iniziative fidelity attive per la tipologia richiesta
        /// </summary>
        /// <param name="fidelityTipoId"></param>
        /// <returns></returns>
        Task<List<long>> RecuperaFidelityIniziativeAttiveAsync(long? fidelityTipoId);

        /// <summary>
        /// Genera un nuovo esadecimale da utilizzare a codice della tessera
        /// </summary>
        /// <returns></returns>
        Task<string> GeneraCodiceTesseraAsync();    
        
        /// <summary>
        /// Convertiti i punti fidelity in coupon
        /// </summary>
        /// <param name="inputObject"></param>
        /// <returns></returns>
        Task<ConvertiPuntiFidelityInCouponsOutputObject> ConvertiPuntiFidelityInCouponsAsync(ConvertiPuntiFidelityInCouponsInputObject inputObject);
    }
}
