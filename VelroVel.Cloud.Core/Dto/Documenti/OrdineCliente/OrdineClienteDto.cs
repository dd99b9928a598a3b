/*
 * Carries a customer order between layers in three shapes. OrdineClienteDto is the read shape: it
 * adds display text, codes and flags from related records next to the order's own fields.
 * OrdineClienteDtoIudSave and OrdineClienteDtoSave are write shapes that hold only the order's own
 * values and its rows. Each shape keeps its rows as the matching row type from the
 * OrdineClienteDettaglio namespace, in a collection that its constructor creates empty. Only the
 * IudSave shape can carry a nested transport object, and both write shapes start a new order as
 * Aperto.
 */
namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineCliente
{
    using VelroVel.Cloud.Core.Dto.Base;
    using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
    using VelroVel.Cloud.Core.Dto.Base.DtoSave;
    using VelroVel.Cloud.Core.Dto.Documenti.OrdineClienteDettaglio;
    using VelroVel.Cloud.Core.Dto.Documenti.OrdineClienteTrasporto;
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;




    /// <summary>
    /// Read shape of an order. The Descrizioni block has no counterpart in either save shape, so
    /// values placed there are not carried when the order is turned into a save shape.
    /// </summary>
    public class OrdineClienteDto : BaseAziendaEntityDto
    {
        public OrdineClienteDto()
        {

            // Rows start as an empty HashSet so callers can add at once without a null check. The
            // setter is public, so the set can still be replaced or set to null. Adding the same
            // row instance twice leaves a single entry.
            OrdiniClientiDettagliDto = new HashSet<OrdineClienteDettaglioDto>();
        }

        #region Descrizioni
        public string RecuperoPrezzoListinoTypeDescrizione { get; set; }
        public string RecuperoPrezzoTypeDescrizione { get; set; }
        public string TipoDocumentoCausaleDocumentoCausaleDocumentoDescrizione { get; set; }
        /// <summary>
        /// Although it sits among the descriptions, this is a nullable id, not text, and it is
        /// separate from the non-nullable TipoDocumentoCausaleDocumentoId further down.
        /// </summary>
        public long? TipoDocumentoCausaleDocumentoCausaleDocumentoId { get; set; }
        public string TipoDocumentoCausaleDocumentoTipoDocumentoDescrizione { get; set; }
        public string SezionaleDescrizione { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string AziendaDescrizione { get; set; }
        public string CassaDescrizione { get; set; }
        public string PagamentoDescrizione { get; set; }
        public string UtenteCreazioneSoggettoDescrizione { get; set; }
        public string SoggettoDescrizione { get; set; }
        public string StatoOrdineTypeDescrizione { get; set; }
        public string ValutaCodice { get; set; }
        public string ValutaSimbolo { get; set; }
        public string ListinoDescrizione { get; set; }
        public string ScontoTypeDescrizione { get; set; }
        /// <summary>
        /// Three independent flags for the subject. Nothing here makes them exclusive, so a subject
        /// can read as client and supplier at once.
        /// </summary>
        public bool SoggettoIsCliente { get; set; }
        public bool SoggettoIsFornitore { get; set; }
        public bool SoggettoIsContatto { get; set; }
        public string FidelityCodice { get; set; }
        public string FaseDocumentoDescrizione { get; set; }
        public string FaseDocumentoCodice { get; set; }
        /// <summary>
        /// Enum value of the document phase, shown next to its code and description. The save
        /// shapes carry only FaseDocumentoId.
        /// </summary>
        public StatusDocumentoType FaseDocumentoStatusDocumentoType { get; set; }

        /// <summary>
        /// Code and description of the second warehouse, belonging with MagazzinoSecondarioId at
        /// the end of the class.
        /// </summary>
        public string MagazzinoSecondarioCodice { get; set; }
        public string MagazzinoSecondarioDescrizione { get; set; }

        #endregion

        /// <summary>
        /// These ids are non-nullable, so when incoming data omits them they hold 0 rather than
        /// null. The long? references further down use null for 'not set'.
        /// </summary>
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        public DateTime DataOraDocumento { get; set; }
        public long NumeroDocumento { get; set; }
        public long SezionaleId { get; set; }

        /// <summary>
        /// All three are nullable, so an order can exist without a linked subject, address or bank.
        /// </summary>
        public long? SoggettoId { get; set; }
        public long? SoggettoIndirizzoId { get; set; }
        public long? SoggettoBancaId { get; set; }

        public long ValutaId { get; set; }
        public long ValutaGiornaleId { get; set; }
        public string Referente { get; set; }

        /// <summary>
        /// Text copies of the subject's name, address, tax codes and bank codes, held on the order
        /// next to SoggettoId and SoggettoBancaId. Nothing in the class ties them together, so
        /// whoever fills the DTO keeps them in step.
        /// </summary>
        public string StoricoSoggetto_Nome { get; set; }

        public string StoricoSoggetto_Cognome { get; set; }
        public string StoricoSoggetto_RagioneSociale { get; set; }
        public string StoricoSoggetto_Indirizzo { get; set; }
        /// <summary>
        /// Geographic ids paired with the _Comune, _Provincia and _Stato text fields. Of the write
        /// shapes, only OrdineClienteDtoIudSave also has them.
        /// </summary>
        public long? StoricoSoggettoComuneId { get; set; }
        public long? StoricoSoggettoProvinciaId { get; set; }
        public long? StoricoSoggettoStatoId { get; set; }
        public string StoricoSoggetto_CAP { get; set; }
        public string StoricoSoggetto_Comune { get; set; }
        public string StoricoSoggetto_Provincia { get; set; }
        public string StoricoSoggetto_Stato { get; set; }
        public string StoricoSoggetto_PartitaIva { get; set; }
        public string StoricoSoggetto_CodiceFiscale { get; set; }
        public string StoricoSoggettoBanca_AbiCodice { get; set; }
        public string StoricoSoggettoBanca_AbiDescrizione { get; set; }
        public string StoricoSoggettoBanca_CabCodice { get; set; }
        public string StoricoSoggettoBanca_CabDescrizione { get; set; }


        /// <summary>
        /// Document totals are plain decimals that default to 0. They are stored values and are not
        /// computed here from OrdiniClientiDettagliDto.
        /// </summary>
        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public long? ListinoId { get; set; }
        public ScontoType ScontoType { get; set; }
        /// <summary>
        /// The discount is text that is read together with ScontoType. This class does not fix its
        /// format.
        /// </summary>
        public string Sconto { get; set; }




        public long? ImpostaId { get; set; }

        public long? CassaId { get; set; }
        public long? PosizioneId { get; set; }

        public long? MagazzinoId { get; set; }



        public long? PagamentoId { get; set; }
        public long? FidelityId { get; set; }

        public long? UtenteCreazioneId { get; set; }

        public string Oggetto { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Unlike the two save shapes, this property has no initializer, so a new read DTO holds
        /// the enum's default value rather than Aperto.
        /// </summary>
        public StatoOrdineType StatoOrdineType { get; set; }

        public DateTime? DataConsegna { get; set; }
        public DateTime? DataSpedizione { get; set; }

        public long? FaseDocumentoId { get; set; }

        /// <summary>
        /// The order's rows as read shapes. Each row's OrdineClienteId can refer back to this
        /// order.
        /// </summary>
        public ICollection<OrdineClienteDettaglioDto> OrdiniClientiDettagliDto { get; set; }

        /// <summary>
        /// Quando il record è in fase di inserimento devo poter aggiungerla
        /// </summary>
        public OrdineClienteTrasportoDto OrdineClienteTrasportoDto { get; set; }
        /// <summary>
        /// Id of the linked transport record, carried next to the nested OrdineClienteTrasportoDto
        /// object. Either one may be null.
        /// </summary>
        public long? OrdineClienteTrasportoId { get; set; }

        /// <summary>
        /// Solo per le offerte. Le note per la validità dell'offerta
        /// </summary>
        public string NoteValiditaOfferta { get; set; }

        /// <summary>
        /// Destination reference. The Destinazioni block below holds text copies of that
        /// destination's name, address, tax code and phone.
        /// </summary>
        public long? DestinazioneId { get; set; }

        #region Destinazioni
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Nome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Cognome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_RagioneSociale { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Indirizzo { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_NumeroCivico { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_CAP { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoComuneId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Comune { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoProvinciaId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Provincia { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoStatoId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Stato { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_PartitaIva { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Telefono { get; set; }
        /// <summary>
        /// A plain bool, so it reads false when the value is not sent.
        /// </summary>
        public bool StoricoDestinazione_IsFatturazione { get; set; }


        #endregion

        #region Riferimenti documento esterno
        /// <summary>
        /// Optional date and free-text reference of an outside document. Both are null when absent.
        /// </summary>
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        #endregion


        public long? MagazzinoSecondarioId { get; set; }

    }


    /// <summary>
    /// Write shape that carries the order, its rows as IudSave rows and, optionally, a nested
    /// transport object in one payload. Compared with the read shape it has no descriptive block
    /// but keeps the three Storico*Id geographic ids.
    /// </summary>
    public class OrdineClienteDtoIudSave : BaseEntityDtoIudSave
    {
        public OrdineClienteDtoIudSave()
        {

            // Starts with an empty row set so rows can be added without a null check. The property
            // can still be replaced.
            OrdiniClientiDettagliDtoSave = new HashSet<OrdineClienteDettaglioDtoIudSave>();
        }


        /// <summary>
        /// RequiredAttribute only rejects null, and a non-nullable long always has a value. This
        /// check therefore accepts 0, which is what an omitted value deserializes to.
        /// </summary>
        [Required]
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        public DateTime DataOraDocumento { get; set; }
        public long NumeroDocumento { get; set; }
        public long SezionaleId { get; set; }

        public long? SoggettoId { get; set; }
        public long? SoggettoIndirizzoId { get; set; }
        public long? SoggettoBancaId { get; set; }



        public long ValutaId { get; set; }
        public long ValutaGiornaleId { get; set; }
        public string Referente { get; set; }

        public string StoricoSoggetto_Nome { get; set; }

        public string StoricoSoggetto_Cognome { get; set; }
        public string StoricoSoggetto_RagioneSociale { get; set; }
        public string StoricoSoggetto_Indirizzo { get; set; }
        public string StoricoSoggetto_CAP { get; set; }
        public string StoricoSoggetto_Comune { get; set; }
        public string StoricoSoggetto_Provincia { get; set; }
        public string StoricoSoggetto_Stato { get; set; }
        public string StoricoSoggetto_PartitaIva { get; set; }
        public string StoricoSoggetto_CodiceFiscale { get; set; }

        public string StoricoSoggettoBanca_AbiCodice { get; set; }
        public string StoricoSoggettoBanca_AbiDescrizione { get; set; }
        public string StoricoSoggettoBanca_CabCodice { get; set; }
        public string StoricoSoggettoBanca_CabDescrizione { get; set; }

        /// <summary>
        /// The same three geographic ids as in the read shape, placed here after the bank fields.
        /// OrdineClienteDtoSave has none of them.
        /// </summary>
        public long? StoricoSoggettoComuneId { get; set; }
        public long? StoricoSoggettoProvinciaId { get; set; }
        public long? StoricoSoggettoStatoId { get; set; }




        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public long? ListinoId { get; set; }
        public ScontoType ScontoType { get; set; }
        public string Sconto { get; set; }




        public long? ImpostaId { get; set; }

        public long? CassaId { get; set; }
        public long? PosizioneId { get; set; }

        public long? MagazzinoId { get; set; }



        public long? PagamentoId { get; set; }
        public long? FidelityId { get; set; }

        public long? UtenteCreazioneId { get; set; }

        public string Oggetto { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// A new instance starts as Aperto, so an order built without setting a state carries
        /// Aperto instead of the enum's default.
        /// </summary>
        public StatoOrdineType StatoOrdineType { get; set; } = StatoOrdineType.Aperto;

        public DateTime? DataConsegna { get; set; }
        public DateTime? DataSpedizione { get; set; }

        public long? FaseDocumentoId { get; set; }

        /// <summary>
        /// Rows as IudSave shapes. The property name ends in DtoSave here, while the read shape
        /// uses OrdiniClientiDettagliDto, so the names differ between the read and write shapes.
        /// </summary>
        public ICollection<OrdineClienteDettaglioDtoIudSave> OrdiniClientiDettagliDtoSave { get; set; }


        /// <summary>
        /// Quando il record è in fase di inserimento devo poter aggiungerla
        /// </summary>
        public OrdineClienteTrasportoDtoIudSave OrdineClienteTrasportoDtoSave { get; set; }

        /// <summary>
        /// Deve essere sempre NULL perchè quando il record è in fase di inserimento non lo posso avere dato che non esiste, quando è in fase di modifica la cancello per Righe e la ricreo
        /// </summary>
        public long? OrdineClienteTrasportoId { get; set; }

        /// <summary>
        /// Solo per le offerte. Le note per la validità dell'offerta
        /// </summary>
        public string NoteValiditaOfferta { get; set; }

        public long? DestinazioneId { get; set; }


        #region Destinazioni
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Nome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Cognome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_RagioneSociale { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Indirizzo { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_NumeroCivico { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_CAP { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoComuneId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Comune { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoProvinciaId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Provincia { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoStatoId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Stato { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_PartitaIva { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Telefono { get; set; }
        public bool StoricoDestinazione_IsFatturazione { get; set; }


        #endregion

        #region Riferimenti documento esterno
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        #endregion
        public long? MagazzinoSecondarioId { get; set; }
    }


    /// <summary>
    /// Second write shape, built on BaseEntityDtoSave. It has the same order fields as
    /// OrdineClienteDtoIudSave but uses rows of OrdineClienteDettaglioDtoSave and has no nested
    /// transport object. It also lacks the Storico*Id geographic ids, so those three values cannot
    /// be sent through it.
    /// </summary>
    public class OrdineClienteDtoSave : BaseEntityDtoSave
    {
        public OrdineClienteDtoSave()
        {

            // Starts with an empty row set, as the other two shapes do.
            OrdiniClientiDettagliDtoSave = new HashSet<OrdineClienteDettaglioDtoSave>();
        }


        /// <summary>
        /// As in the IudSave shape, this attribute never fails on a non-nullable long, so 0 passes.
        /// </summary>
        [Required]
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        public DateTime DataOraDocumento { get; set; }
        public long NumeroDocumento { get; set; }
        public long SezionaleId { get; set; }

        public long? SoggettoId { get; set; }
        public long? SoggettoIndirizzoId { get; set; }
        public long? SoggettoBancaId { get; set; }



        public long ValutaId { get; set; }
        public long ValutaGiornaleId { get; set; }
        public string Referente { get; set; }

        public string StoricoSoggetto_Nome { get; set; }

        public string StoricoSoggetto_Cognome { get; set; }
        public string StoricoSoggetto_RagioneSociale { get; set; }
        public string StoricoSoggetto_Indirizzo { get; set; }
        public string StoricoSoggetto_CAP { get; set; }
        public string StoricoSoggetto_Comune { get; set; }
        public string StoricoSoggetto_Provincia { get; set; }
        public string StoricoSoggetto_Stato { get; set; }
        public string StoricoSoggetto_PartitaIva { get; set; }
        public string StoricoSoggetto_CodiceFiscale { get; set; }

        public string StoricoSoggettoBanca_AbiCodice { get; set; }
        public string StoricoSoggettoBanca_AbiDescrizione { get; set; }
        public string StoricoSoggettoBanca_CabCodice { get; set; }
        public string StoricoSoggettoBanca_CabDescrizione { get; set; }



        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public long? ListinoId { get; set; }
        public ScontoType ScontoType { get; set; }
        public string Sconto { get; set; }




        public long? ImpostaId { get; set; }

        public long? CassaId { get; set; }
        public long? PosizioneId { get; set; }

        public long? MagazzinoId { get; set; }



        public long? PagamentoId { get; set; }
        public long? FidelityId { get; set; }

        public long? UtenteCreazioneId { get; set; }

        public string Oggetto { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Defaults to Aperto, the same as OrdineClienteDtoIudSave.
        /// </summary>
        public StatoOrdineType StatoOrdineType { get; set; } = StatoOrdineType.Aperto;

        public DateTime? DataConsegna { get; set; }
        public DateTime? DataSpedizione { get; set; }

        public long? FaseDocumentoId { get; set; }

        /// <summary>
        /// The row collection is typed to OrdineClienteDettaglioDtoSave, so rows of the IudSave row
        /// type do not fit here.
        /// </summary>
        public ICollection<OrdineClienteDettaglioDtoSave> OrdiniClientiDettagliDtoSave { get; set; }



        /// <summary>
        /// Deve essere sempre NULL perchè quando il record è in fase di inserimento non lo posso avere dato che non esiste, quando è in fase di modifica la cancello per Righe e la ricreo
        /// </summary>
        public long? OrdineClienteTrasportoId { get; set; }

        /// <summary>
        /// Solo per le offerte. Le note per la validità dell'offerta
        /// </summary>
        public string NoteValiditaOfferta { get; set; }

        public long? DestinazioneId { get; set; }


        #region Destinazioni
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Nome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Cognome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_RagioneSociale { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Indirizzo { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_NumeroCivico { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_CAP { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoComuneId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Comune { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoProvinciaId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Provincia { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoStatoId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Stato { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_PartitaIva { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Telefono { get; set; }
        public bool StoricoDestinazione_IsFatturazione { get; set; }


        #endregion

        #region Riferimenti documento esterno
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        #endregion
        public long? MagazzinoSecondarioId { get; set; }
    }
}
