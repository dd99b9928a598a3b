/*
 * Holds one OrdineFornitore record and its detail rows in the shape of the DtoSave types, as
 * auto-properties with two DataAnnotations Required checks and no other logic. Its columns mirror
 * the column region of OrdineFornitoreDto, with a few differences. This type has none of the
 * description fields, no nested OrdineFornitoreTrasportoDto and no StoricoSoggetto Comune,
 * Provincia or Stato ids, but it adds ReferenteClienteRiferimento. Required on the non-nullable
 * TipoDocumentoCausaleDocumentoId is met by any long, including 0, because a long is never null.
 * Rows are OrdineFornitoreDettaglioDtoSave objects held in OrdiniFornitoriDettagliDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitoreDettaglio;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitore
{
    public class OrdineFornitoreDtoSave : Dto.Base.DtoSave.BaseEntityDtoSave
    {
        public OrdineFornitoreDtoSave()
        {
            // Starts with an empty HashSet so rows can be added at once. The public setter still
            // allows null or a different collection to be assigned later.
            OrdiniFornitoriDettagliDtoSave = new HashSet<OrdineFornitoreDettaglioDtoSave>();
        }

        // Colonne della tabella

        [System.ComponentModel.DataAnnotations.Required]
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        /// <summary>
        /// This is non-nullable, so an unset value is default(DateTime) rather than null.
        /// </summary>
        public DateTime DataOraDocumento { get; set; }
        public long NumeroDocumento { get; set; }
        /// <summary>
        /// SezionaleId, ValutaId and ValutaGiornaleId read 0 when not set. Only the Nullable ids
        /// can carry null.
        /// </summary>
        public long SezionaleId { get; set; }
        public Nullable<long> SoggettoId { get; set; }
        public Nullable<long> SoggettoIndirizzoId { get; set; }
        public Nullable<long> SoggettoBancaId { get; set; }
        public long ValutaId { get; set; }
        public long ValutaGiornaleId { get; set; }
        public string Referente { get; set; }
        /// <summary>
        /// The StoricoSoggetto text is kept in these properties as given. This class does not
        /// derive it from SoggettoId.
        /// </summary>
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
        /// Totals are decimal and kept as supplied. The class does not add up the rows to check
        /// them.
        /// </summary>
        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }
        /// <summary>
        /// Enum settings default to their zero value when not supplied.
        /// </summary>
        public FwkEnumeratori.RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public FwkEnumeratori.RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public Nullable<long> ListinoId { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        /// <summary>
        /// Sconto is free text next to the ScontoType enum, and neither is checked against the
        /// other here.
        /// </summary>
        public string Sconto { get; set; }
        public Nullable<long> ImpostaId { get; set; }
        public Nullable<long> CassaId { get; set; }
        public Nullable<long> PosizioneId { get; set; }
        public Nullable<long> MagazzinoId { get; set; }
        public Nullable<long> PagamentoId { get; set; }
        public Nullable<long> FidelityId { get; set; }
        public Nullable<long> UtenteCreazioneId { get; set; }



        /// <summary>
        /// DataAnnotations validation rejects a null Oggetto. With the attribute's default settings
        /// it also rejects an empty or whitespace-only string.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public string Oggetto { get; set; }        
        public string Note { get; set; }
        public FwkEnumeratori.StatoOrdineType StatoOrdineType { get; set; }
       
        /// <summary>
        /// Both dates are nullable, so null means no date is set.
        /// </summary>
        public Nullable<DateTime> DataConsegna { get; set; }
        public Nullable<DateTime> DataSpedizione { get; set; }
        /// <summary>
        /// This name ends in DtoSave, so it differs from OrdiniFornitoriDettagliDto on
        /// OrdineFornitoreDto.
        /// </summary>
        public ICollection<OrdineFornitoreDettaglioDtoSave> OrdiniFornitoriDettagliDtoSave { get; set; }

        /// <summary>
        /// This ClienteRiferimento block has the same properties as on OrdineFornitoreDto,
        /// including the Comune, Provincia and Stato ids.
        /// </summary>
        public Nullable<long> ClienteRiferimentoId { get; set; }
        public string StoricoClienteRiferimento_Nome { get; set; }
        public string StoricoClienteRiferimento_Cognome { get; set; }
        public string StoricoClienteRiferimento_RagioneSociale { get; set; }
        public string StoricoClienteRiferimento_Indirizzo { get; set; }
        public string StoricoClienteRiferimento_NumeroCivico { get; set; }
        public string StoricoClienteRiferimento_CAP { get; set; }
        public string StoricoClienteRiferimento_Comune { get; set; }
        public Nullable<long> StoricoClienteRiferimentoComuneId { get; set; }
        public string StoricoClienteRiferimento_Provincia { get; set; }
        public Nullable<long> StoricoClienteRiferimentoProvinciaId { get; set; }
        public string StoricoClienteRiferimento_Stato { get; set; }
        public Nullable<long> StoricoClienteRiferimentoStatoId { get; set; }
        public string StoricoClienteRiferimento_PartitaIva { get; set; }
        public string StoricoClienteRiferimento_CodiceFiscale { get; set; }
        public string StoricoClienteRiferimentoBanca_AbiCodice { get; set; }
        public string StoricoClienteRiferimentoBanca_AbiDescrizione { get; set; }
        public string StoricoClienteRiferimentoBanca_CabCodice { get; set; }
        public string StoricoClienteRiferimentoBanca_CabDescrizione { get; set; }
        public Nullable<long> DestinazioneRiferimentoId { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzoSoggetto_Nome { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzoSoggetto_Cognome { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzoSoggetto_RagioneSociale { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzo_Indirizzo { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzo_NumeroCivico { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzo_CAP { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzo_Comune { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzo_Provincia { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzo_Stato { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzoSoggetto_PartitaIva { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzoSoggetto_Telefono { get; set; }
        public bool StoricoDestinazioneRiferimento_IsFatturazione { get; set; }
        public Nullable<long> StoricoDestinazioneRiferimentoSoggettoIndirizzoComuneId { get; set; }
        public Nullable<long> StoricoDestinazioneRiferimentoSoggettoIndirizzoProvinciaId { get; set; }
        public Nullable<long> StoricoDestinazioneRiferimentoSoggettoIndirizzoStatoId { get; set; }
        public Nullable<long> FaseDocumentoId { get; set; }
        /// <summary>
        /// Only the id is present here, while OrdineFornitoreDto also has a nested
        /// OrdineFornitoreTrasportoDto.
        /// </summary>
        public Nullable<long> OrdineFornitoreTrasportoId { get; set; }
        public string NoteValiditaOfferta { get; set; }
        /// <summary>
        /// On OrdineFornitoreDto this property sits in the description region, not among the
        /// columns.
        /// </summary>
        public string ReferenteClienteRiferimento { get; set; }
        /// <summary>
        /// This second address block is independent of the DestinazioneRiferimento block above.
        /// </summary>
        public Nullable<long> DestinazioneId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Nome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Cognome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_RagioneSociale { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Indirizzo { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_NumeroCivico { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_CAP { get; set; }
        public Nullable<long> StoricoDestinazioneSoggettoIndirizzoComuneId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Comune { get; set; }
        public Nullable<long> StoricoDestinazioneSoggettoIndirizzoProvinciaId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Provincia { get; set; }
        public Nullable<long> StoricoDestinazioneSoggettoIndirizzoStatoId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Stato { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_PartitaIva { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Telefono { get; set; }
        public bool StoricoDestinazione_IsFatturazione { get; set; }

        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        /// <summary>
        /// long? is the same type as Nullable&lt;long&gt;.
        /// </summary>
        public long? MagazzinoSecondarioId { get; set; }


    }
}
