/*
 * Carries one OrdineFornitore record and its OrdineFornitoreDettaglioDto rows as plain
 * auto-properties, with no logic beyond the constructor. The properties sit in two regions. The
 * first holds descriptions, codes and flags of related records. The second holds the record's own
 * columns: ids, totals, enum settings and Storico* text. Each setter just stores its value, so
 * nothing here checks that an id and its matching text or description agree. The rows are reached
 * through OrdiniFornitoriDettagliDto, and the related OrdineFornitoreTrasportoDto is a separate
 * nested object.
 */
using VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitoreDettaglio;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitore
{
    public class OrdineFornitoreDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {

        public OrdineFornitoreDto()
        {
            // Starts the row collection as an empty HashSet, so callers can add or enumerate rows
            // without a null check. The set uses OrdineFornitoreDettaglioDto's Equals and
            // GetHashCode, so adding the same instance twice keeps a single copy.
            OrdiniFornitoriDettagliDto = new HashSet<OrdineFornitoreDettaglioDto>();
        }



        #region Dati ereditati in Deserialize dalla tabella

        /// <summary>
        /// OrdineFornitoreDtoSave has no property named like any entry in this region except
        /// ReferenteClienteRiferimento. Values set here therefore have no counterpart on that type.
        /// </summary>
        public string RecuperoPrezzoListinoTypeDescrizione { get; set; }
        public string RecuperoPrezzoTypeDescrizione { get; set; }
        public string TipoDocumentoCausaleDocumentoCausaleDocumentoDescrizione { get; set; }
        /// <summary>
        /// This is the only id in this region. It is nullable, unlike
        /// TipoDocumentoCausaleDocumentoId in the column region, so it can hold null where that one
        /// reads 0.
        /// </summary>
        public Nullable<long> TipoDocumentoCausaleDocumentoCausaleDocumentoId { get; set; }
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
        /// These three flags default to false, so a flag that was never filled in reads the same as
        /// an explicit false.
        /// </summary>
        public bool SoggettoIsCliente { get; set; }
        public bool SoggettoIsFornitore { get; set; }
        public bool SoggettoIsContatto { get; set; }
        public string FidelityCodice { get; set; }
        public string FaseDocumentoDescrizione { get; set; }
        public string FaseDocumentoCodice { get; set; }
        /// <summary>
        /// When not set, this holds the zero value of StatusDocumentoType.
        /// </summary>
        public FwkEnumeratori.StatusDocumentoType FaseDocumentoStatusDocumentoType { get; set; }
        public string ClienteRiferimentoDescrizione { get; set; }
        /// <summary>
        /// This is the one entry in this region whose name also appears among the column properties
        /// of OrdineFornitoreDtoSave.
        /// </summary>
        public string ReferenteClienteRiferimento { get; set; }
        public string MagazzinoSecondarioCodice { get; set; }
        public string MagazzinoSecondarioDescrizione { get; set; }
        #endregion


        #region Dati da campi della Table

        /// <summary>
        /// This is a non-nullable long, so an unset value reads 0 rather than null. On
        /// OrdineFornitoreDtoSave the same property carries the Required attribute.
        /// </summary>
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        /// <summary>
        /// When unset, this holds default(DateTime) rather than null. DataConsegna and
        /// DataSpedizione below are nullable instead.
        /// </summary>
        public DateTime DataOraDocumento { get; set; }
        public long NumeroDocumento { get; set; }
        public long SezionaleId { get; set; }
        /// <summary>
        /// The Nullable&lt;long&gt; ids can hold null. Non-nullable ids such as SezionaleId,
        /// ValutaId and ValutaGiornaleId read 0 when never assigned.
        /// </summary>
        public Nullable<long> SoggettoId { get; set; }
        public Nullable<long> SoggettoIndirizzoId { get; set; }
        public Nullable<long> SoggettoBancaId { get; set; }
        public long ValutaId { get; set; }
        public long ValutaGiornaleId { get; set; }
        public string Referente { get; set; }
        /// <summary>
        /// The StoricoSoggetto strings are independent of SoggettoId. Nothing in this class fills
        /// them from it or updates them when it changes.
        /// </summary>
        public string StoricoSoggetto_Nome { get; set; }
        public string StoricoSoggetto_Cognome { get; set; }
        public string StoricoSoggetto_RagioneSociale { get; set; }
        public string StoricoSoggetto_Indirizzo { get; set; }
        /// <summary>
        /// OrdineFornitoreDtoSave has no properties named like these three ids. It keeps only the
        /// text fields for this address.
        /// </summary>
        public Nullable<long> StoricoSoggettoComuneId { get; set; }
        public Nullable<long> StoricoSoggettoProvinciaId { get; set; }
        public Nullable<long> StoricoSoggettoStatoId { get; set; }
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
        /// Totals are decimal, so amounts such as 0.10 + 0.20 add to exactly 0.30. This class never
        /// recomputes them from the rows and never checks that they agree with each other.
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
        /// Sconto is free text, while ScontoType is an enum. The class does not parse or check one
        /// against the other.
        /// </summary>
        public string Sconto { get; set; }
        public Nullable<long> ImpostaId { get; set; }
        public Nullable<long> CassaId { get; set; }
        public Nullable<long> PosizioneId { get; set; }
        public Nullable<long> MagazzinoId { get; set; }
        public Nullable<long> PagamentoId { get; set; }
        public Nullable<long> FidelityId { get; set; }
        public Nullable<long> UtenteCreazioneId { get; set; }        
        public string Oggetto { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// This enum and StatoOrdineTypeDescrizione above are set separately, and nothing here ties
        /// them together.
        /// </summary>
        public FwkEnumeratori.StatoOrdineType StatoOrdineType { get; set; }
        /// <summary>
        /// Null means no date is set. DataOraDocumento has no such null state.
        /// </summary>
        public Nullable<System.DateTime> DataConsegna { get; set; }
        public Nullable<System.DateTime> DataSpedizione { get; set; }
        /// <summary>
        /// The setter is public, so the collection can be replaced or set to null after
        /// construction. Code that enumerates it cannot count on the constructor's empty set still
        /// being there.
        /// </summary>
        public ICollection<OrdineFornitoreDettaglioDto> OrdiniFornitoriDettagliDto { get; set; }

        /// <summary>
        /// The ClienteRiferimento block repeats the Storico* pattern and adds NumeroCivico and
        /// separate Comune, Provincia and Stato ids. OrdineFornitoreDtoSave has the same
        /// properties.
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
        /// <summary>
        /// Two similar address blocks follow, one under DestinazioneRiferimentoId and one under
        /// DestinazioneId. Their properties are distinct, and nothing links the two blocks.
        /// </summary>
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
        /// <summary>
        /// Both IsFatturazione flags default to false when not set.
        /// </summary>
        public bool StoricoDestinazioneRiferimento_IsFatturazione { get; set; }
        public Nullable<long> StoricoDestinazioneRiferimentoSoggettoIndirizzoComuneId { get; set; }
        public Nullable<long> StoricoDestinazioneRiferimentoSoggettoIndirizzoProvinciaId { get; set; }
        public Nullable<long> StoricoDestinazioneRiferimentoSoggettoIndirizzoStatoId { get; set; }
        public Nullable<long> FaseDocumentoId { get; set; }
        /// <summary>
        /// This nested object sits beside the separate OrdineFornitoreTrasportoId, and nothing in
        /// this class keeps the two in agreement. OrdineFornitoreDtoSave has only the id.
        /// </summary>
        public Dto.Documenti.OrdineFornitoreTrasporto.OrdineFornitoreTrasportoDto OrdineFornitoreTrasportoDto { get; set; }
        public Nullable<long> OrdineFornitoreTrasportoId { get; set; }
        public string NoteValiditaOfferta { get; set; }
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

        /// <summary>
        /// Both values are optional: the date is nullable and the string may be null.
        /// </summary>
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        /// <summary>
        /// long? is the same type as the Nullable&lt;long&gt; used elsewhere in this class.
        /// </summary>
        public long? MagazzinoSecondarioId { get; set; }

        #endregion
      
    }
}
