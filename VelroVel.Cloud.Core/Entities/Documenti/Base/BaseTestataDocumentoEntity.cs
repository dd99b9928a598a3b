/*
 * Describes the header shared by the document types below: type and cause, number, date, section,
 * customer and delivery address, currency, totals, pricing and discount settings, cash desk,
 * warehouses, payment terms, loyalty card and phase. Scontrino, Ricevuta, ScontrinoNonFiscale and
 * Sospeso inherit it and add their own child collections. Each child row points back through a
 * long key named after its header class.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Fidelity;
using VelroVel.Cloud.Core.Entities.Pagamenti;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Entities.Documenti.Base
{
    public class BaseTestataDocumentoEntity : BaseAziendaEntity
    {
        /// <summary>
        /// Both properties carry [NotMapped], so they exist only in memory and are not saved.
        /// FaseDocumento further down is the stored phase.
        /// </summary>
        [NotMapped]
        public FaseDocumento FaseDocumentoPartenza { get; set; }
        [NotMapped]
        public FaseDocumento FaseDocumentoArrivo { get; set; }

        public virtual TipoDocumentoCausaleDocumento TipoDocumentoCausaleDocumento { get; set; }
        /// <summary>
        /// The non-nullable keys (type and cause, section, currency, currency journal) make those
        /// references required. The nullable keys may be left empty.
        /// </summary>
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        public string Guid { get; set; }
        public DateTime DataOraDocumento { get; set; }
        /// <summary>
        /// NumeroDocumento is a long set by the caller. Nothing in this class assigns it or checks
        /// that it is unique.
        /// </summary>
        public long NumeroDocumento { get; set; }

        public virtual Sezionale Sezionale { get; set; }
        public long SezionaleId { get; set; }

        public virtual Soggetto Soggetto { get; set; }
        public long? SoggettoId { get; set; }

        /// <summary>
        /// Fattorino reuses the Soggetto type under its own key, FattorinoId, so one document can
        /// point at two different subjects.
        /// </summary>
        public virtual Soggetto Fattorino { get; set; }
        public long? FattorinoId { get; set; }

        public virtual SoggettoIndirizzo SoggettoIndirizzo { get; set; }
        public long? SoggettoIndirizzoId { get; set; }

        public virtual SoggettoBanca SoggettoBanca { get; set; }
        public long? SoggettoBancaId { get; set; }

        public virtual Valuta Valuta { get; set; }
        public long ValutaId { get; set; }

        public virtual ValutaGiornale ValutaGiornale { get; set; }
        public long ValutaGiornaleId { get; set; }

        public string Referente { get; set; }

        /// <summary>
        /// The StoricoSoggetto fields store the customer's name, address and tax codes as text on
        /// the header, so they can differ from the Soggetto record after that record changes. For
        /// Comune, Provincia and Stato, an optional reference is kept beside the text.
        /// </summary>
        public string StoricoSoggetto_Nome { get; set; }
        public string StoricoSoggetto_Cognome { get; set; }
        public string StoricoSoggetto_RagioneSociale { get; set; }
        public string StoricoSoggetto_Indirizzo { get; set; }
        public string StoricoSoggetto_NumeroCivico { get; set; }
        public string StoricoSoggetto_CAP { get; set; }
        public string StoricoSoggetto_Comune { get; set; }

        public virtual Comune StoricoSoggettoComune { get; set; }
        public long? StoricoSoggettoComuneId { get; set; }

        public string StoricoSoggetto_Provincia { get; set; }

        public virtual Provincia StoricoSoggettoProvincia { get; set; }
        public long? StoricoSoggettoProvinciaId { get; set; }

        public string StoricoSoggetto_Stato { get; set; }

        public virtual Stato StoricoSoggettoStato { get; set; }
        public long? StoricoSoggettoStatoId { get; set; }

        public string StoricoSoggetto_PartitaIva { get; set; }
        public string StoricoSoggetto_CodiceFiscale { get; set; }

        /// <summary>
        /// The bank ABI and CAB codes and descriptions are likewise kept as text beside
        /// SoggettoBancaId.
        /// </summary>
        public string StoricoSoggettoBanca_AbiCodice { get; set; }
        public string StoricoSoggettoBanca_AbiDescrizione { get; set; }
        public string StoricoSoggettoBanca_CabCodice { get; set; }
        public string StoricoSoggettoBanca_CabDescrizione { get; set; }

        /// <summary>
        /// Nothing here ties these five totals to the rows or to each other, so code that edits
        /// rows must recompute them.
        /// </summary>
        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }

        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public RecuperoPrezzoType RecuperoPrezzoType { get; set; }

        public virtual Listino Listino { get; set; }
        public long? ListinoId { get; set; }

        /// <summary>
        /// As on the row, the header Sconto is a string read together with ScontoType.
        /// </summary>
        public ScontoType ScontoType { get; set; }
        public string Sconto { get; set; }

        public virtual Imposta Imposta { get; set; }
        public long? ImpostaId { get; set; }

        public virtual Cassa Cassa { get; set; }
        public long? CassaId { get; set; }

        public virtual Posizione Posizione { get; set; }
        public long? PosizioneId { get; set; }

        public virtual Magazzino Magazzino { get; set; }
        public long? MagazzinoId { get; set; }

        public virtual Pagamento Pagamento { get; set; }
        public long? PagamentoId { get; set; }

        /// <summary>
        /// The type is written as Fidelity.Fidelity, namespace then class, because both the
        /// property and the imported namespace share the class name.
        /// </summary>
        public virtual Fidelity.Fidelity Fidelity { get; set; }
        public long? FidelityId { get; set; }

        public virtual Utente UtenteCreazione { get; set; }
        public long? UtenteCreazioneId { get; set; }

        public string Oggetto { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// A new header starts with IsAccorpaSconti set to false.
        /// </summary>
        public bool IsAccorpaSconti { get; set; } = false;

        public virtual Destinazione Destinazione { get; set; }
        public long? DestinazioneId { get; set; }

        /// <summary>
        /// The StoricoDestinazione fields repeat the same pattern for the delivery address: text
        /// copies plus optional Comune, Provincia and Stato references, kept beside DestinazioneId.
        /// </summary>
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Nome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Cognome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_RagioneSociale { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Indirizzo { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_NumeroCivico { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_CAP { get; set; }

        public virtual Comune StoricoDestinazioneSoggettoIndirizzoComune { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoComuneId { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzo_Comune { get; set; }

        public virtual Provincia StoricoDestinazioneSoggettoIndirizzoProvincia { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoProvinciaId { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzo_Provincia { get; set; }

        public virtual Stato StoricoDestinazioneSoggettoIndirizzoStato { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoStatoId { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzo_Stato { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_PartitaIva { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Telefono { get; set; }
        /// <summary>
        /// This is a plain bool, so it is false unless set.
        /// </summary>
        public bool StoricoDestinazione_IsFatturazione { get; set; }

        public virtual FaseDocumento FaseDocumento { get; set; }
        public long? FaseDocumentoId { get; set; }
        /// <summary>
        /// The external reference date and text are both optional and are not linked to any entity.
        /// </summary>
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }

        public virtual FonteProvenienza FonteProvenienza { get; set; }
        public long? FonteProvenienzaId { get; set; }

        /// <summary>
        /// MagazzinoSecondario is a second optional warehouse reference. It has its own key,
        /// separate from MagazzinoId.
        /// </summary>
        public virtual Magazzino MagazzinoSecondario { get; set; }
        public long? MagazzinoSecondarioId { get; set; }
    }
}
