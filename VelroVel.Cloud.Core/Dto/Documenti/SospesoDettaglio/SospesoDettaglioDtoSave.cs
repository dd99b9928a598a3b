using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.SospesoDettaglio
{
    /// <summary>
    /// Line of a parked sale in the single save form; the fields mirror SospesoDettaglioDtoIudSave
    /// and SospesoDettaglioDto and must stay in step with them.
    /// </summary>
    public class SospesoDettaglioDtoSave : BaseEntityDtoSave
    {
        /// <summary>
        /// Owning parked sale; zero when it is not set, since the type is not nullable.
        /// </summary>
        public long SospesoId { get; set; }
        /// <summary>
        /// Position of the line within the parked sale; zero unless the caller assigns it.
        /// </summary>
        public int OrdineDettaglio { get; set; }
        /// <summary>
        /// Indica il prodotto utilizzato nel dettaglio
        /// </summary>
        /// <remarks>ID database Entità <see cref="Core.EF.Models.Db.Prodotto"/> - Chiave esterna </remarks>
        public long? ProdottoId { get; set; }
        /// <summary>
        /// Indica la causale di riga documento utilizzato nel dettaglio
        /// </summary>
        /// <remarks>ID database Entità <see cref="Core.EF.Models.Db.CausaleRigaDocumento"/> - Chiave esterna </remarks>
        public long? CausaleRigaDocumentoId { get; set; }
        /// <summary>
        /// Se valorizzato indica la descrizione specifica dell'articolo 
        /// </summary>
        /// <remarks>es. nella vendita librerie questo campo contiene il Titolo </remarks>
        public string DescrizioneArticolo { get; set; }
        /// <summary>
        /// Indica il barcode del prodotto utilizzato in prima nota
        /// <para>ATTENZIONE: non è importante a sistema se si modificano le scorte del prodotto, il sistema lo utilizza solo in stampa</para> 
        /// </summary>
        /// <remarks>Se é stato fornito un barcode <see cref="ProdottoBarcode"/> usarlo, altrimenti utilizzare il codice <see cref="Core.EF.Models.Db.Prodotto"/>  </remarks>
        public string StoricoProdotto_BarcodeCodice { get; set; }
        /// <summary>
        /// Indica la quantità movimenta del prodotto
        /// </summary>
        /// <remarks>esempio: 2 - 5.50 - 0.500 - 6.00</remarks>
        public decimal Quantita { get; set; }
        /// <summary>
        /// Indica l'unita di misura del prodotto utilizzata nella prima nota
        /// </summary>
        /// <remarks>se non valorizzati si utilizza quella di default del prodotto, oppure "Pz"</remarks>
        public long? UnitaMisuraId { get; set; }
        /// <summary>
        /// Indica il prezzo unitario senza sconto in prima nota in base alla lingua/vat group di default del prodotto senza imposta
        /// </summary>
        /// <remarks>С НДС 1.18 esempio, il prezzo unitario: 4.22</remarks>
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        /// <summary>
        /// Indica il prezzo unitario senza sconto in prima nota calcolato in base alla lingua/vat group di default del prodotto con imposta
        /// </summary>
        /// <remarks>С НДС 1.18 esempio, il prezzo unitario senza sconto: 4.50</remarks>
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        /// <summary>
        /// Indica il totale prezzo riga della prima nota al netto di tutti gli sconti senza imposta, completo di qualunque elemento variabile che può modificarlo, come ad esempio: peso specifico, peso massimo, etc...
        /// </summary>
        /// <remarks>С НДС 1.18 esempio, quantità 3 x prezzo unitario senza imposta 4.50, totale al netto dello sconto e senza imposta : 9.00</remarks>
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        /// <summary>
        /// Indica il totale prezzo riga della prima nota al netto di tutti gli sconti con imposta calcolato in base alle impostazioni di listino, basandosi sul metodo di visualizzazione prezzi in prima nota, completo di qualunque elemento variabile che può modificarlo, come ad esempio: peso specifico, peso massimo, etc...
        /// </summary>
        /// <remarks>Nella lingua russa il NDS di default del prodotto è 20%, il prezzo unitario è 4.5 x la quantità 3, sconto nulla, totale senza imposta 13.50, totale imposta 13.50 x 20% = 2.7, totale prezzo riga 16.2 avendo la propietà del listino Prezzi Ivati = Non Ivati e sulla propietà della prima nota Mostra prezzi ivati = Mostra prezzi ivati</remarks>
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        /// <summary>
        /// Indica il totale imponibile al netto dello sconto, completo di qualunque elemento variabile che può modificarlo, come ad esempio: peso specifico, peso massimo, etc...
        /// </summary>
        /// <remarks>НДС 1.18 esempio, quantità 3 x 4.50, totale senza imposta 9.00, totale netto con imposta 10.62 => totale imposta: 1.62</remarks>
        public decimal TotalePrezzoRigaImposta { get; set; }
        /// <summary>
        /// Indica lo sconto della prima nota
        /// </summary>
        /// <remarks>esempio sconto: A-B-C => X.XX%-X.XXX..., il sistema in base allo scontoType visualizza uno o più sconti separati da '-'</remarks>
        public string Sconto { get; set; }
        /// <summary>
        /// Indica il prezzo acquisto unitario del prodotto impostato nella causale di riga documento, al netto di tutti gli sconti senza imposta
        /// </summary>
        /// <remarks>НДС 1.18 esempio, prezzo unitario di acquisto 3.50 x la quantità 3, sconto nulla, totale acquisto senza imposta 10.50</remarks>
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        /// <summary>
        /// Indica il totale prezzo riga dell'acquisto del prodotto impostato nella causale di riga documento, al netto di tutti gli sconti senza imposta, completo di qualunque elemento variabile che può modificarlo, come ad esempio: peso specifico, peso massimo, etc...
        /// </summary>
        /// <remarks>НДС 1.18 esempio, prezzo unitario di acquisto 3.50 x la quantità 3, sconto nulla, totale acquisto senza imposta 10.50 </remarks>
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        /// <summary>
        /// Indica l'imposta del prodotto utilizzato nel dettaglio in base alla lingua/vat group di default del prodotto.
        /// </summary>
        /// <remarks>se non valorizzato si utilizza quella di default della lingua selezionata, oppure quella dell'azienda</remarks>
        public long? ImpostaId { get; set; }
        /// <summary>
        /// Indica il tipolo di sconto
        /// </summary>
        public ScontoType ScontoType { get; set; }
        /// <summary>
        /// Free text note attached to the line.
        /// </summary>
        public string Note { get; set; }
        /// <summary>
        /// Seller of the line; null when no seller is set.
        /// </summary>
        public long? UtenteVenditaId { get; set; }
        /// <summary>
        /// La riga è saldata da parte del cliente.
        /// </summary>
        /// <remarks>
        /// PesBit usa il campo solo per indicare riga in sospeso per il Commercialista
        /// </remarks>
        public bool IsSaldato { get; set; }
        /// <summary>
        /// Pack quantity; null keeps "not given" apart from zero.
        /// </summary>
        public decimal? QuantitaCollo { get; set; }
    }
}
