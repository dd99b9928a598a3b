using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Documenti.Scontrino
{
    /// <summary>
    /// Receipt header in the single save form, without child lines or payments; those are saved
    /// through their own DTOs.
    /// </summary>
    public class ScontrinoDtoSave : BaseEntityDtoSave
    {
        /// <summary>
        /// Flag sent along with the save, not used by any other field here.
        /// </summary>
        public bool IsPopolaDMVenditeConScontriniPerData { get; set; }
        /// <summary>
        /// Indica il codice fidelity, con il quale viene creato il documento
        /// </summary>
        public string FidelityCodice { get; set; }
        /// <summary>
        /// Guid di riconoscimento unico documento
        /// </summary>
        public string Guid { get; set; }
        /// <summary>
        /// Indica la causale del documento, con la quale viene creato il documento
        /// </summary>
        [Required]
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        /// <summary>
        /// Indica la data con la quale viene creato il documento
        /// </summary>
        public DateTime DataOraDocumento { get; set; }

        /// <summary>
        /// Indica il numero documento, con il quale viene creato il documento
        /// </summary>
        public long NumeroDocumento { get; set; }

        /// <summary>
        /// Indica il sezionale, con il quale viene creato il documento
        /// </summary>
        public long SezionaleId { get; set; }

        /// <summary>
        /// Indica il id del soggetto utilizzato nel documento 
        /// </summary>
        /// <remarks>ID database Entità <see cref="Core.EF.Models.Db.Soggetto"/> - Chiave esterna </remarks>
        public long? SoggettoId { get; set; }
        /// <summary>
        /// Indica il indirizzo del soggetto utilizzato nel documento, il sistema prende il primo indirizzo di tipo fatturazione/principale altrimenti il primo indirizzo disponibile
        /// </summary>
        /// <remarks>prendere solo indirizzi di tipo fatturazione/principale</remarks>
        public long? SoggettoIndirizzoId { get; set; }
        /// <summary>
        /// Indica la banca del soggetto utilizzato nel documento, il sistema prende la prima banca principale altrimenti la prima banca disponibile
        /// </summary>
        /// <remarks>può essere utilizzato per le stampe</remarks>
        public long? SoggettoBancaId { get; set; }
        /// <summary>
        /// Indica la valuta del documento
        /// </summary>
        public long ValutaId { get; set; }

        /// <summary>
        /// Indica il tipo tasso di cambio
        /// </summary>
        public long ValutaGiornaleId { get; set; }
        /// <summary>
        /// Indica la persona di riferimento/contatto di riferimento collegato al documento
        /// </summary>
        /// <remarks>Il sistema può recuperare questo dato, da recuperare il contatto:<para> - cliente con id = <see cref="SoggettoDatoRilevanteContattoClienteId"/>, poi recuperare il contatto corrente<para>- fornitore con id = <see cref="SoggettoDatoRilevanteContattoFornitoreId"/>, poi recuperare il contatto corrente</para></para></remarks>
        public string Referente { get; set; }

        /// <summary>
        /// Indica il nome/cognome utilizzato nel documento
        /// </summary>
        /// <remarks>serve per una esigenza di congruità, il id del soggetto potrebbe variare nel tempo (i soggetti non si possono cancellare) </remarks>
        public string StoricoSoggetto_Nome { get; set; }
        /// <summary>
        /// Indica il cognome utilizzato nel documento
        /// </summary>
        /// <remarks>serve per una esigenza di congruità, il id del soggetto potrebbe variare nel tempo (i soggetti non si possono cancellare) </remarks>
        public string StoricoSoggetto_Cognome { get; set; }
        /// <summary>
        /// Indica la ragione sociale utilizzata nel documento
        /// </summary>
        /// <remarks>serve per una esigenza di congruità, il id del soggetto potrebbe variare nel tempo (i soggetti non si possono cancellare) </remarks>
        public string StoricoSoggetto_RagioneSociale { get; set; }
        /// <summary>
        /// Indica la via utilizzata nel documento
        /// </summary>
        /// <remarks>serve per una esigenza di congruità, il id dell'indirizzo potrebbe variare nel tempo <para>Il sistema dovrebbe prendere il primo indirizzo di fatturazione o principale, mancando usa il primo disponibile</para></remarks>
        public string StoricoSoggetto_Indirizzo { get; set; }
        /// <summary>
        /// Indica il numero civico utilizzata nel documento
        /// </summary>
        /// <remarks>serve per una esigenza di congruità, il id dell'indirizzo potrebbe variare nel tempo <para>Il sistema dovrebbe prendere il primo indirizzo di fatturazione o principale, mancando usa il primo disponibile</para></remarks>
        public string StoricoSoggetto_NumeroCivico { get; set; }
        /// <summary>
        /// Indica il id del comune utilizzato nel documento
        /// </summary>
        /// <remarks>serve per una esigenza di congruità, il id potrebbe variare nel tempo (le tabelle non si possono cancellare) </remarks>
        public long? StoricoSoggettoComuneId { get; set; }
        /// <summary>
        /// Indica il id della provincia utilizzata nel documento
        /// </summary>
        /// <remarks>serve per una esigenza di congruità, il id potrebbe variare nel tempo (le tabelle non si possono cancellare) </remarks>
        public long? StoricoSoggettoProvinciaId { get; set; }
        /// <summary>
        /// Indica il id dello stato utilizzata nel documento
        /// </summary>
        /// <remarks>serve per una esigenza di congruità, il id potrebbe variare nel tempo (le tabelle non si possono cancellare) </remarks>
        public long? StoricoSoggettoStatoId { get; set; }
        /// <summary>
        /// Indica il CAP utilizzata nel documento
        /// </summary>
        /// <remarks>serve per una esigenza di congruità, il id potrebbe variare nel tempo (le tabelle non si possono cancellare) </remarks>
        public string StoricoSoggetto_CAP { get; set; }
        /// <summary>
        /// Indica il comune utilizzata nel documento
        /// </summary>
        /// <remarks>serve per una esigenza di congruità, il id potrebbe variare nel tempo (le tabelle non si possono cancellare) </remarks>
        public string StoricoSoggetto_Comune { get; set; }
        /// <summary>
        /// Indica la provincia utilizzata nel documento
        /// </summary>
        /// <remarks>serve per una esigenza di congruità, il id potrebbe variare nel tempo (le tabelle non si possono cancellare) </remarks>
        public string StoricoSoggetto_Provincia { get; set; }
        /// <summary>
        /// Indica lo stato utilizzata nel documento
        /// </summary>
        /// <remarks>serve per una esigenza di congruità, il id potrebbe variare nel tempo (le tabelle non si possono cancellare) </remarks>
        public string StoricoSoggetto_Stato { get; set; }
        /// <summary>
        /// Indica la partita iva del soggetto in congruità
        /// </summary>
        public string StoricoSoggetto_PartitaIva { get; set; }
        /// <summary>
        /// Indica il codice fiscale del soggetto in congruità
        /// </summary>
        public string StoricoSoggetto_CodiceFiscale { get; set; }
        public string StoricoSoggettoBanca_AbiCodice { get; set; }
        public string StoricoSoggettoBanca_AbiDescrizione { get; set; }
        public string StoricoSoggettoBanca_CabCodice { get; set; }
        public string StoricoSoggettoBanca_CabDescrizione { get; set; }
        /// <summary>
        /// Totale di tutti i dettagli senza imposta del giornale
        /// </summary>
        /// <remarks>se il listino è ivato il totale documento includerà import iva altrimenti no</remarks>
        public decimal TotaleBaseImponibile { get; set; }
        /// <summary>
        /// Totale del giornale
        /// </summary>
        /// <remarks>se il listino è ivato il totale documento includerà import iva altrimenti no</remarks>
        public decimal TotaleDocumento { get; set; }
        /// <summary>
        /// Totale iva del giornale
        /// </summary>
        /// <remarks>se il listino è ivato il totale documento includerà import iva altrimenti no</remarks>
        public decimal TotaleImposta { get; set; }
        /// <summary>
        /// Totale non imponibile senza imposta del giornale
        /// </summary>
        /// <remarks>se il listino è ivato il totale documento includerà import iva altrimenti no</remarks>
        public decimal TotaleNonImponibile { get; set; }
        /// <summary>
        /// Totale esente senza imposta del giornale
        /// </summary>
        /// <remarks>se il listino è ivato il totale documento includerà import iva altrimenti no</remarks>
        public decimal TotaleEsente { get; set; }
        /// <summary>
        /// Modalità di recupero prezzo del listino, in base alla qualità dei dati recuperati è possibile modificare o meno il prezzo nei dettagli
        /// </summary>
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        /// <summary>
        /// Modalità di impostazione del prezzo in base alla modalità di recupero prezzo del listino, in base alla qualità dei dati recuperati è possibile modificare o meno il prezzo nei dettagli
        /// </summary>
        public RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        /// <summary>
        /// Indica il listino utilizzato nel documento
        /// </summary>
        /// <remarks>serve per i calcoli da eseguire a posteriori e per congruità, il id potrebbe variare nel tempo (i listini non si possono cancellare) </remarks>
        public long? ListinoId { get; set; }
        /// <summary>
        /// Kind of header discount, which tells how Sconto is to be read.
        /// </summary>
        public ScontoType ScontoType { get; set; }
        /// <summary>
        /// Indica lo sconto da applicare in testata della prima nota
        /// </summary>
        public string Sconto { get; set; }
        /// <summary>
        /// Indica l'imposta del prodotto utilizzato nel dettaglio in base alla lingua/vat group di default del prodotto.
        /// </summary>
        /// <remarks>se non valorizzato si utilizza quella di default della lingua selezionata, oppure quella dell'azienda</remarks>
        public long? ImpostaId { get; set; }
        //Cyprus
        public long? CassaId { get; set; }
        /// <summary>
        /// Position and warehouse are optional and independent of the register.
        /// </summary>
        public long? PosizioneId { get; set; }
        public long? MagazzinoId { get; set; }
        /// <summary>
        /// Indica il pagamento utilizzato nel dettaglio
        /// </summary>
        /// <remarks>ID database Entità <see cref="Core.EF.Models.Db.Pagamento"/> - Chiave esterna </remarks>
        public long? PagamentoId { get; set; }
        /// <summary>
        /// Indica la fidelity utilizzata nel dettaglio
        /// </summary>
        /// <remarks>ID database Entità <see cref="Core.EF.Models.Db.Fidelity"/> - Chiave esterna </remarks>
        public long? FidelityId { get; set; }
        /// <summary>
        /// Creating user; null is allowed.
        /// </summary>
        public long? UtenteCreazioneId { get; set; }
        /// <summary>
        /// Indica l'oggetto del documento
        /// </summary>
        /// <remarks>Utilizzato principalmente nei documenti tipo Attachment.</remarks>
        public string Oggetto { get; set; }
        /// <summary>
        /// Free text for the receipt, separate from Oggetto.
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Delivery fields; null or false on a plain counter sale.
        /// </summary>
        public long? FattorinoId { get; set; }
        public long? MiniComandaId { get; set; }
        public bool IsAsporto { get; set; }
        /// <summary>
        /// Tracking tag stored as plain text.
        /// </summary>
        public string TagUtm { get; set; }

        /// <summary>
        /// Document phase; null when not assigned.
        /// </summary>
        public long? FaseDocumentoId { get; set; }

        /// <summary>
        /// Fiscal printer data stay null until the printer returns them.
        /// </summary>
        public int? RtNumeroScontrino { get; set; }
        public int? RtNumeroChiusura { get; set; }
        public DateTime? RtDataScontrino { get; set; }
        public string RtMatricolaFiscale { get; set; }
        /// <summary>
        /// Date and reference of an external document, each optional.
        /// </summary>
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        /// <summary>
        /// Indica il magazzino secondario, utilizzato nel documento
        /// </summary>
        /// <remarks>ID database Entità <see cref="Core.EF.Models.Db.Magazzino"/> - Chiave esterna </remarks>
        public long? MagazzinoSecondarioId { get; set; }
    }
}
