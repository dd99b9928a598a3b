using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Pagamenti
{
    /// <summary>
    /// Pagamenti possibili nel sistema, come ad esempio Bonifico, RIBA, RID, PayPal, Contrassegno, Bancomat, Satispay, etc etc
    /// </summary>
    public class Pagamento : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Definisce se il pagamento fa parte della chiusura di competenza.
        /// Ad esempio bonifici, cassa, registratori, POS sono definibili e tenibili sotto controllo per gestire il fondo pre-chiusura di cassa
        /// Ricevute bancarie, PayPal, addebiti SEPA sono esterni e non sono sotto verifica diretta del gestore della cassa e quindi questo flag può restare inattivo
        /// </summary>
        public bool IsConsideraInChiusura { get; set; }

        /// <summary>
        /// Definisce se il pagamento può  essere mutuato su ricevuta. Ovveri C'è il flag ricevuta, quindi è una modalità specifica che si ritiene mutuabile oppure no
        /// Serve per aggregare i pagamenti nell'emissione dei plessi ricevuta\fattura. In questo momento questa proprietà non viene utilizzata attivamente da nessuna parte perchè si è scelto di gestire il "Tipo ciclo rapido" <br/>
        /// a livello di Anagrafica soggetto e non logica di edizione documento. Per riattivare questo meccanismo si leva la disattivazione su EditDocumentoSaveDocumentoTestataPayment
        /// </summary>
        public bool IsMutuabile { get; set; }
        /// <summary>
        /// Definisce se il pagamento è visibile anche dal frontend (area Full)
        /// </summary>
        public bool IsVisibileFrontend { get; set; }
        /// <summary>
        /// Definisce se il pagamento è visibile dal backend
        /// </summary>
        public bool IsVisibileBackend { get; set; }

        /// <summary>
        /// Se per questo pagamento sono esclusi dei mesi non fatturabili è possibile indicarli in questo campo stringa separato da ","
        /// </summary>
        public string MesiEsclusi { get; set; }
        /// <summary>
        /// Se la scadenza è impostata fine mese, di default sara cosi
        /// </summary>
        public bool IsScadenzaFineMese { get; set; }
        /// <summary>
        /// Se impostato come vero, farà scattare il blocco da fido in caso non ci sia capienza per accettare il documento
        /// </summary>
        public bool IsConcorreAFido { get; set; }
        /// <summary>
        /// Determina un da definire componornamentale legato all'appoggio bancario\riba\disposizionedipagamento ecc
        /// </summary>
        public FwkEnumeratori.PagamentoAppoggioBancarioType PagamentoAppoggioBancarioType { get; set; }
        /// <summary>
        /// Se non è impostato è neutro
        /// </summary>
        public virtual ModalitaIncasso ModalitaIncassoDiRiferimento { get; set; }
        /// <summary>
        /// Null leaves the payment neutral, with no reference collection mode.
        /// </summary>
        public long? ModalitaIncassoDiRiferimentoId { get; set; }
        /// <summary>
        /// Spese incasso predefinite per questo tipo pagamento se non ridefinite per modalità di incasso
        /// </summary>
        public decimal? SpeseIncasso { get; set; }
        /// <summary>
        /// Spese di bollo predefinite per questo tipo in pagamento se non ridefinite a livello di modalità di incasso
        /// </summary>
        public decimal? SpeseBollo { get; set; }

        public bool IsSaldaScadenza { get; set; }
    }
}
