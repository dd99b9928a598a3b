/*
 * Carries a stock movement header to a save as plain settable properties, with no constructor and
 * no logic. It holds the header's keys, the document date and number, copies of the counterpart
 * and destination, the totals and the pricing and discount settings. Lines and nested transport
 * data can't travel in it, and it has none of the read view's lookup descriptions, Guid or phase
 * status.
 */
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzino
{
    /// <summary>
    /// Flat header save carrier with no nested transport or lines. Only
    /// MovimentoMagazzinoTrasportoId links the transport record.
    /// </summary>
    public class MovimentoMagazzinoDtoSave : BaseEntityDtoSave
    {
        #region ================================================================= PROPERTIES

        /// <summary>
        /// These fields must stay in step with MovimentoMagazzinoDtoIudSave and
        /// MovimentoMagazzinoDto, since the same header moves through all three.
        /// </summary>
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        /// <summary>
        /// DataOraDocumento isn't nullable, so a carrier whose date is never set sends
        /// DateTime.MinValue, not null.
        /// </summary>
        public DateTime DataOraDocumento { get; set; }
        /// <summary>
        /// NumeroDocumento isn't nullable either, so an unset number arrives as zero.
        /// </summary>
        public long NumeroDocumento { get; set; }
        public long SezionaleId { get; set; }
        /// <summary>
        /// A header with no counterpart sends null here, and the address and bank keys below may be
        /// null as well.
        /// </summary>
        public long? SoggettoId { get; set; }
        public long? SoggettoIndirizzoId { get; set; }
        public long? SoggettoBancaId { get; set; }
        /// <summary>
        /// Both currency keys are non-nullable, so every header sends two, and an unset one arrives
        /// as zero.
        /// </summary>
        public long ValutaId { get; set; }
        public long ValutaGiornaleId { get; set; }
        public string Referente { get; set; }


        /// <summary>
        /// These are copies of the counterpart and bank details as they stood on the document,
        /// separate from the keys above.
        /// </summary>
        public string StoricoSoggetto_Nome { get; set; }
        public string StoricoSoggetto_Cognome { get; set; }
        public string StoricoSoggetto_RagioneSociale { get; set; }
        public string StoricoSoggetto_Indirizzo { get; set; }
        public string StoricoSoggetto_NumeroCivico { get; set; }
        /// <summary>
        /// The location is held twice, as nullable keys here and as text further down, and nothing
        /// in this class keeps the two matched.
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
        /// <summary>
        /// The bank copy keeps the ABI and CAB codes each paired with its description, all as text.
        /// </summary>
        public string StoricoSoggettoBanca_AbiCodice { get; set; }
        public string StoricoSoggettoBanca_AbiDescrizione { get; set; }
        public string StoricoSoggettoBanca_CabCodice { get; set; }
        public string StoricoSoggettoBanca_CabDescrizione { get; set; }
        /// <summary>
        /// The totals are taken as given and are not derived from any lines here.
        /// </summary>
        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }
        /// <summary>
        /// The two price-retrieval settings are non-nullable enums, so an unset one takes the
        /// enum's zero value.
        /// </summary>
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
        public long? MovimentoMagazzinoTrasportoId { get; set; }
        /// <summary>
        /// A second warehouse key sits beside MagazzinoId, and either one may be null.
        /// </summary>
        public long? MagazzinoSecondarioId { get; set; }
        /// <summary>
        /// Each external reference pairs a nullable date with free text, and either half can be set
        /// without the other.
        /// </summary>
        public DateTime? DataRiferimentoDdt { get; set; }
        public string RiferimentoDdt { get; set; }
        public DateTime? DataRiferimentoFattura { get; set; }
        public string RiferimentoFattura { get; set; }
        /// <summary>
        /// Holds the key of another stock movement header, null when the document is linked to
        /// none.
        /// </summary>
        public long? MovimentoMagazzinoCollegatoId { get; set; }
        public long? DestinazioneId { get; set; }
        /// <summary>
        /// These are copies of the destination address, separate from DestinazioneId.
        /// </summary>
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Nome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Cognome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_RagioneSociale { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Indirizzo { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_NumeroCivico { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_CAP { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Comune { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Provincia { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Stato { get; set; }
        /// <summary>
        /// Unlike the counterpart copy, the destination copy has a phone number but no tax code and
        /// no bank details.
        /// </summary>
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_PartitaIva { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Telefono { get; set; }
        /// <summary>
        /// The billing flag isn't nullable, so an unset destination copy reads as false.
        /// </summary>
        public bool StoricoDestinazione_IsFatturazione { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoComuneId { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoProvinciaId { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoStatoId { get; set; }
        /// <summary>
        /// Only the phase key travels on save, and the read view alone resolves its code,
        /// description and status.
        /// </summary>
        public long? FaseDocumentoId { get; set; }
        /// <summary>
        /// Another date and text pair, here for a reference to an external document.
        /// </summary>
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        #endregion
    }
}
