/*
 * Carries one invoice as a flat set of properties. It holds the ids of its references, with
 * descriptions and codes copied next to those ids, plus copied customer, bank and destination
 * details, totals, extra charges and electronic-invoice status. Three child collections hold
 * lines, payments and public-administration data, and a nested object holds transport data. No
 * property computes or checks anything: each value is whatever the code filling the object
 * assigns. Value-type properties left unassigned keep their defaults, such as 0, false,
 * DateTime.MinValue or the enum's zero member. Any members beyond these come from
 * BaseAziendaEntityDto.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamento;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaPubblicaAmministrazione;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaTrasporto;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Documenti.Fattura
{
    public class FatturaDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Creates all three child collections as empty HashSets, so callers can add lines,
        /// payments or public-administration entries without a null check. FatturaTrasportoDto gets
        /// no such start and stays null until it is assigned. A HashSet ignores an added item only
        /// when it equals one already held, under that item type's own equality.
        /// </summary>
        public FatturaDto()
        {
            FatturaDettagliDto = new HashSet<FatturaDettaglioDto>();
            FatturaPagamentiDto = new HashSet<FatturaPagamentoDto>();
            FatturaPubblicheAmministrazioniDto = new HashSet<FatturaPubblicaAmministrazioneDto>();
        }

        //***********************************
        //**** Proprietà non persistenti ****
        //***********************************
        public string RecuperoPrezzoListinoTypeDescrizione { get; set; }
        public string RecuperoPrezzoTypeDescrizione { get; set; }
        public string TipoDocumentoCausaleDocumentoCausaleDocumentoDescrizione { get; set; }
        public string TipoDocumentoCausaleDocumentoCausaleDocumentoCodice { get; set; }
        public string TipoDocumentoCausaleDocumentoTipoDocumentoDescrizione { get; set; }
        public string CassaDescrizione { get; set; }
        public string PosizioneDescrizione { get; set; }
        public string PosizionePosizionePadreDescrizione { get; set; }
        public string AziendaDescrizione { get; set; }
        public string SezionaleDescrizione { get; set; }
        public string ValutaDescrizione { get; set; }
        /// <summary>
        /// A single decimal rate that is 0 when unset. Nothing in this class relates it to
        /// ImpostaId or to the totals.
        /// </summary>
        public decimal ImpostaPercentuale { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string PagamentoDescrizione { get; set; }
        public string UtenteCreazioneSoggettoDescrizione { get; set; }
        public string FidelityCodice { get; set; }
        public string SoggettoDescrizione { get; set; }
        public string FaseDocumentoDescrizione { get; set; }
        public string FaseDocumentoCodice { get; set; }
        /// <summary>
        /// The blocking flag and status type sit beside FaseDocumentoId and FaseDocumentoCodice as
        /// separate values. They are not derived from the id inside this class.
        /// </summary>
        public bool FaseDocumentoIsBloccaDocumento { get; set; }
        public StatusDocumentoType FaseDocumentoStatusDocumentoType { get; set; }
        public PagamentoAppoggioBancarioType PagamentoPagamentoAppoggioBancarioType { get; set; }

        //******************************
        //**** Proprietà persistenti ****
        //******************************
        // ===============
        // ==== Riferimenti =====
        // ===============
        public long? TipoDocumentoCausaleDocumentoCausaleDocumentoId { get; set; }
        /// <summary>
        /// Unlike the nullable id just above, this one cannot be null, so an unassigned value reads
        /// as 0.
        /// </summary>
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        /// <summary>
        /// When unset this holds DateTime.MinValue. The class adds no time-zone handling beyond the
        /// DateTime's own Kind.
        /// </summary>
        public DateTime DataOraDocumento { get; set; }
        public long NumeroDocumento { get; set; }
        public string ValutaCodice { get; set; }
        public string ValutaSimbolo { get; set; }
        public string MagazzinoSecondarioDescrizione { get; set; }

        public long SezionaleId { get; set; }

        public long? SoggettoId { get; set; }

        public long? SoggettoIndirizzoId { get; set; }

        public long? SoggettoBancaId { get; set; }

        public long ValutaId { get; set; }
        public long ValutaGiornaleId { get; set; }
        public string Referente { get; set; }

        /// <summary>
        /// The subject's details are plain strings stored next to SoggettoId. Changing SoggettoId
        /// does not refresh them, so whoever fills the DTO keeps the two in step.
        /// </summary>
        public string StoricoSoggetto_Nome { get; set; }
        public string StoricoSoggetto_Cognome { get; set; }
        public string StoricoSoggetto_RagioneSociale { get; set; }
        public string StoricoSoggetto_Indirizzo { get; set; }
        public string StoricoSoggetto_NumeroCivico { get; set; }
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
        /// The bank's codes and descriptions are copied as strings next to SoggettoBancaId and are
        /// not looked up from it here.
        /// </summary>
        public string StoricoSoggettoBanca_AbiCodice { get; set; }
        public string StoricoSoggettoBanca_AbiDescrizione { get; set; }
        public string StoricoSoggettoBanca_CabCodice { get; set; }
        public string StoricoSoggettoBanca_CabDescrizione { get; set; }

        /// <summary>
        /// These totals are stored, not computed: the class never sums FatturaDettagliDto, so they
        /// stay 0 until the caller sets them.
        /// </summary>
        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }

        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public long? ListinoId { get; set; }
        public string ListinoDescrizione { get; set; }
        public ScontoType ScontoType { get; set; }
        public string ScontoTypeDescrizione { get; set; }
        /// <summary>
        /// The discount is held as text, with ScontoType next to it. Its format is not parsed or
        /// checked here.
        /// </summary>
        public string Sconto { get; set; }
        public long? ImpostaId { get; set; }
        public long? CassaId { get; set; }
        public long? PosizioneId { get; set; }
        public bool SoggettoIsCliente { get; set; }
        public bool SoggettoIsFornitore { get; set; }
        public bool SoggettoIsContatto { get; set; }
        public bool SoggettoIsSplitPayment { get; set; }
        public long? MagazzinoId { get; set; }
        public long? PagamentoId { get; set; }
        public long? FidelityId { get; set; }
        /// <summary>
        /// Each withholding has an on/off flag and a nullable amount. The class does not tie the
        /// two together, so a flag can be true while its amount is null, or the reverse.
        /// </summary>
        public bool IsAttivaRitenuta1 { get; set; }
        public bool IsAttivaRitenuta2 { get; set; }
        public decimal? Ritenuta1 { get; set; }
        public decimal? Ritenuta2 { get; set; }
        public long? SoggettoIndirizzoDestinatarioId { get; set; }
        public long? SoggettoIndirizzoSpedizioneDocumentoId { get; set; }
        public long? DichiarazioneIntentoId { get; set; }
        public long? UtenteCreazioneId { get; set; }
        public string Oggetto { get; set; }
        public string Note { get; set; }
        public long? FattorinoId { get; set; }
        public long? MiniComandaId { get; set; }
        public bool IsAsporto { get; set; }
        public long? MovimentoMagazzinoId { get; set; }
        public long? MagazzinoSecondarioId { get; set; }
        public string TagUtm { get; set; }
        public long? FaseDocumentoId { get; set; }
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        /// <summary>
        /// Each charge has a nullable amount, a nullable tax id, and a tax code and description
        /// string. The charges are collection fees, stamp duty and transport. A null amount keeps
        /// "no charge given" apart from a charge of 0.
        /// </summary>
        public decimal? SpeseIncasso { get; set; }
        public decimal? SpeseBollo { get; set; }
        public decimal? SpeseTrasporto { get; set; }
        public long? ImpostaSpeseIncassoId { get; set; }
        public long? ImpostaSpeseBolloId { get; set; }
        public long? ImpostaSpeseTrasportoId { get; set; }
        public string ImpostaSpeseIncassoCodice { get; set; }
        public string ImpostaSpeseIncassoDescrizione { get; set; }
        public string ImpostaSpeseBolloCodice { get; set; }
        public string ImpostaSpeseBolloDescrizione { get; set; }
        public string ImpostaSpeseTrasportoCodice { get; set; }
        public string ImpostaSpeseTrasportoDescrizione { get; set; }
        /// <summary>
        /// These priority settings, reached through the payment, are stored as values beside
        /// PagamentoId and are not looked up from it here.
        /// </summary>
        public PrioritaSpeseIncassoPagamentoType PagamentoModalitaIncassoDiRiferimentoPrioritaSpeseIncassoPagamentoType { get; set; }
        public PrioritaSpeseBolloPagamentoType PagamentoModalitaIncassoDiRiferimentoPrioritaSpeseBolloPagamentoType { get; set; }
        /// <summary>
        /// The nested transport object and its id are set independently of each other. The object
        /// starts as null.
        /// </summary>
        public FatturaTrasportoDto FatturaTrasportoDto { get; set; }
        public long? FatturaTrasportoId { get; set; }
        /// <summary>
        /// Each electronic-invoice status enum has its description string next to it, and that
        /// string is filled separately. The time of the last operation is nullable, so null means
        /// none was recorded.
        /// </summary>
        public FatturaElettronicaEsitoEsportazioneType FatturaElettronicaEsitoEsportazioneType { get; set; }
        public string FatturaElettronicaEsitoEsportazioneTypeDescrizione { get; set; }
        public FatturaElettronicaEsitoInvioType FatturaElettronicaEsitoInvioType { get; set; }
        public string FatturaElettronicaEsitoInvioTypeDescrizione { get; set; }
        public string FatturaElettronicaEsitoUltimaOperazione { get; set; }
        public DateTime? FatturaElettronicaDataOraUltimaOperazione { get; set; }


        /// <summary>
        /// These setters allow a caller to replace the collections built by the constructor, or to
        /// set them to null.
        /// </summary>
        public ICollection<FatturaDettaglioDto> FatturaDettagliDto { get; set; }
        public ICollection<FatturaPagamentoDto> FatturaPagamentiDto { get; set; }
        public ICollection<FatturaPubblicaAmministrazioneDto> FatturaPubblicheAmministrazioniDto { get; set; }

        /// <summary>
        /// The destination details are copied strings and ids next to DestinazioneId.
        /// StoricoDestinazione_IsFatturazione is false unless it is set.
        /// </summary>
        public long? DestinazioneId { get; set; }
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
        public bool IsScadenzeModificate { get; set; }
        public string Iban { get; set; }
        /// <summary>
        /// IsSplitPayment, SoggettoIsSplitPayment and TotaleImpostaSplitPayment are three
        /// independent values. None of them is derived from another inside this class.
        /// </summary>
        public bool IsSplitPayment { get; set; }
        public decimal TotaleImpostaSplitPayment { get; set; }
        /// <summary>
        /// This id is nullable, so null means no value has been assigned.
        /// </summary>
        public long? IdSdi { get; set; }
    }
}
