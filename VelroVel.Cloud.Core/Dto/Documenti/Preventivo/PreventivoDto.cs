/*
 * Read model for a Preventivo document, carrying its lines in PreventivoDettagliDto and an
 * optional nested PreventivoTrasportoDto. The block between the Ausiliari markers mixes display
 * texts taken from related records (descriptions, codes, Soggetto flags) with the document's own
 * keys such as SezionaleId, NumeroDocumento and ValutaId. The Storico* fields hold the Soggetto,
 * its Banca and the destination address as stored strings and ids, separate from the SoggettoId,
 * SoggettoBancaId and DestinazioneId references. Totals and amounts are stored as given; nothing
 * here derives them from the lines.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.PreventivoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.PreventivoTrasporto;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Documenti.Preventivo
{
    public class PreventivoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Starts PreventivoDettagliDto as an empty HashSet so callers can add lines or enumerate
        /// without a null check; the public setter can still replace it, including with null.
        /// </summary>
        public PreventivoDto()
        {
            PreventivoDettagliDto = new HashSet<PreventivoDettaglioDto>();
        }

        // Ausiliari
        public string RecuperoPrezzoListinoTypeDescrizione { get; set; }

        public string RecuperoPrezzoTypeDescrizione { get; set; }

        public string TipoDocumentoCausaleDocumentoCausaleDocumentoDescrizione { get; set; }

        /// <summary>
        /// Nullable, unlike TipoDocumentoCausaleDocumentoId further down, so it can be missing
        /// while that id is set.
        /// </summary>
        public Nullable<long> TipoDocumentoCausaleDocumentoCausaleDocumentoId { get; set; }

        public string TipoDocumentoCausaleDocumentoTipoDocumentoDescrizione { get; set; }

        public string CassaDescrizione { get; set; }

        public string PosizioneDescrizione { get; set; }

        public string PosizionePosizionePadreDescrizione { get; set; }

        public string AziendaDescrizione { get; set; }

        public string SezionaleDescrizione { get; set; }

        public string ValutaDescrizione { get; set; }

        /// <summary>
        /// A non-nullable decimal: when ImpostaId is null this still reads 0, so on its own it
        /// cannot tell a 0 percentage from no imposta.
        /// </summary>
        public decimal ImpostaPercentuale { get; set; }

        public string MagazzinoDescrizione { get; set; }

        public string PagamentoDescrizione { get; set; }

        public string UtenteCreazioneSoggettoDescrizione { get; set; }

        public string SoggettoDescrizione { get; set; }

        public string ValutaCodice { get; set; }

        public string ValutaSimbolo { get; set; }

        public string MagazzinoSecondarioDescrizione { get; set; }

        public string ListinoDescrizione { get; set; }

        public string ScontoTypeDescrizione { get; set; }

        /// <summary>
        /// These three flags default to false, so an object with no SoggettoId reads as neither
        /// cliente, fornitore nor contatto.
        /// </summary>
        public bool SoggettoIsCliente { get; set; }

        public bool SoggettoIsFornitore { get; set; }

        public bool SoggettoIsContatto { get; set; }

        public string FidelityCodice { get; set; }

        public string FaseDocumentoDescrizione { get; set; }

        public string FaseDocumentoCodice { get; set; }

        /// <summary>
        /// Non-nullable enum while FaseDocumentoId is nullable; with no fase it holds the enum's
        /// default value 0, whatever member that maps to.
        /// </summary>
        public StatusDocumentoType FaseDocumentoStatusDocumentoType { get; set; }

        public long TipoDocumentoCausaleDocumentoId { get; set; }

        public DateTime DataOraDocumento { get; set; }

        public long NumeroDocumento { get; set; }

        public long SezionaleId { get; set; }

        public Nullable<long> SoggettoId { get; set; }

        public Nullable<long> SoggettoIndirizzoId { get; set; }

        public Nullable<long> SoggettoBancaId { get; set; }

        public long ValutaId { get; set; }

        /// <summary>
        /// Both ValutaId and ValutaGiornaleId are plain longs, so an unset one reads 0 rather than
        /// null.
        /// </summary>
        public long ValutaGiornaleId { get; set; }

        public string Referente { get; set; }
        // Fine Ausiliari

        public string StoricoSoggetto_Nome { get; set; }
        public string StoricoSoggetto_Cognome { get; set; }
        public string StoricoSoggetto_RagioneSociale { get; set; }
        public string StoricoSoggetto_Indirizzo { get; set; }
        public string StoricoSoggetto_NumeroCivico { get; set; }
        /// <summary>
        /// Comune, Provincia and Stato appear twice in the Storico soggetto set, as nullable ids
        /// here and as strings below; nothing in this class keeps the two in step.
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

        /// <summary>
        /// Banca codes and descriptions kept as text, apart from the SoggettoBancaId reference.
        /// </summary>
        public string StoricoSoggettoBanca_AbiCodice { get; set; }
        public string StoricoSoggettoBanca_AbiDescrizione { get; set; }
        public string StoricoSoggettoBanca_CabCodice { get; set; }
        public string StoricoSoggettoBanca_CabDescrizione { get; set; }

        /// <summary>
        /// Five decimal totals set by whoever fills the object; they are not computed from
        /// PreventivoDettagliDto here.
        /// </summary>
        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public Nullable<long> ListinoId { get; set; }
        public ScontoType ScontoType { get; set; }
        /// <summary>
        /// Sconto is a string beside the ScontoType enum; this class neither parses nor validates
        /// it.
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
        public Nullable<long> FattorinoId { get; set; }
        public Nullable<DateTime> DataRichiestaCliente { get; set; }
        public Nullable<DateTime> DataRispostaCliente { get; set; }
        public Nullable<DateTime> DataCreazStampa { get; set; }
        public Nullable<DateTime> DataModStampa { get; set; }
        public Nullable<DateTime> DataCreazMail { get; set; }
        public Nullable<DateTime> DataModMail { get; set; }
        public string NoteValiditaOfferta { get; set; }
        /// <summary>
        /// Both the nested PreventivoTrasportoDto and PreventivoTrasportoId are present; nothing
        /// here keeps them consistent, so either may be null while the other is set.
        /// </summary>
        public PreventivoTrasportoDto PreventivoTrasportoDto { get; set; }
        public Nullable<long> PreventivoTrasportoId { get; set; }
        public Nullable<long> DestinazioneId { get; set; }
        /// <summary>
        /// The Storico destination fields follow the Storico soggetto pattern, with ids and strings
        /// for Comune, Provincia and Stato, plus a Telefono.
        /// </summary>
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
        public Nullable<long> FaseDocumentoId { get; set; }
        public Nullable<DateTime> DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        public Nullable<DateTime> DataConsegna { get; set; }
        public Nullable<long> MagazzinoSecondarioId { get; set; }
        public ICollection<PreventivoDettaglioDto> PreventivoDettagliDto { get; set; }
    }
}
