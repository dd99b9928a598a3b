/*
 * Carries a flattened, self-contained view of an invoice. It has no base class, so it declares its
 * own Id and AziendaId. The company's and customer's details, the destination and shipping
 * addresses, the bank description and the totals are all plain strings and numbers. Lists of line
 * and payment smart DTOs sit alongside them. Nothing is computed: every value comes from whoever
 * fills the object.
 */
using VelroVel.Cloud.Core.Dto.Documenti.FatturaDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamento;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Documenti.Fattura
{
    public class FatturaSmartDto
    {
        /// <summary>
        /// The empty constructor adds nothing. The two lists get empty instances from their
        /// property initializers, which run for any constructor.
        /// </summary>
        public FatturaSmartDto() { }

        /// <summary>
        /// Non-nullable, so an unassigned id reads as 0.
        /// </summary>
        public long Id { get; set; }
        public long? SoggettoId { get; set; }
        public string SoggettoDescrizione { get; set; }
        public string SoggettoGuid { get; set; }
        public long AziendaId { get; set; }
        public string AziendaDescrizione { get; set; }

        public long SezionaleId { get; set; }
        public string SezionaleDescrizione { get; set; }
        public long NumeroDocumento { get; set; }

        public long? CassaId { get; set; }
        public string CassaDescrizione { get; set; }
        public DateTime DataOraDocumento { get; set; }

        public decimal TotaleDocumento { get; set; }
        public long ValutaId { get; set; }
        public string ValutaSimbolo { get; set; }
        public string FidelityCodice { get; set; }
        /// <summary>
        /// A single document-level rate, 0 when unset. Nothing in this class relates it to the
        /// totals.
        /// </summary>
        public decimal ImpostaPercentuale { get; set; }
        public string UtenteCreazioneSoggettoDescrizione { get; set; }
        /// <summary>
        /// These copied customer fields are strings independent of SoggettoId and
        /// SoggettoDescrizione.
        /// </summary>
        public string StoricoSoggetto_Nome { get; set; }
        public string StoricoSoggetto_Cognome { get; set; }
        public string StoricoSoggetto_RagioneSociale { get; set; }
        public string StoricoSoggetto_Indirizzo { get; set; }
        public string StoricoSoggetto_NumeroCivico { get; set; }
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
        /// The totals are stored values and are not summed from FattureDettagliSmartDto.
        /// </summary>
        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }
        /// <summary>
        /// The company's own subject details and address are spread over separate strings, one per
        /// field.
        /// </summary>
        public string AziendaSoggettoNome { get; set; }
        public string AziendaSoggettoCognome { get; set; }
        public string AziendaSoggettoRagioneSociale { get; set; }
        public string AziendaSoggettoPartitaIva { get; set; }
        public string AziendaSoggettoCodiceFiscale { get; set; }
        public string AziendaSoggettoTelefono { get; set; }
        public string AziendaSoggettoTelefono2 { get; set; }
        public string AziendaSoggettoFax { get; set; }
        public string AziendaSoggettoEmail { get; set; }
        public string AziendaSoggettoSitoInternet { get; set; }
        public string AziendaSoggettoSoggettoIndirizzoCAP { get; set; }
        public string AziendaSoggettoSoggettoIndirizzoIndirizzo { get; set; }
        public string AziendaSoggettoSoggettoIndirizzoComuneDescrizione { get; set; }
        public string AziendaSoggettoSoggettoIndirizzoProvinciaCodice { get; set; }
        public string AziendaSoggettoSoggettoIndirizzoProvinciaDescrizione { get; set; }
        public string AziendaSoggettoSoggettoIndirizzoNumeroCivico { get; set; }
        /// <summary>
        /// The recipient address group is flattened into strings. Its default-address flag is false
        /// unless set.
        /// </summary>
        public string SoggettoIndirizzoDestinatarioSoggettoDescrizione { get; set; }
        public string SoggettoIndirizzoDestinatarioIndirizzo { get; set; }
        public string SoggettoIndirizzoDestinatarioCAP { get; set; }
        public string SoggettoIndirizzoDestinatarioComuneDescrizione { get; set; }
        public string SoggettoIndirizzoDestinatarioProvinciaDescrizione { get; set; }
        public string SoggettoIndirizzoDestinatarioStato { get; set; }
        public string SoggettoIndirizzoDestinatarioNumeroCivico { get; set; }
        public bool SoggettoIndirizzoDestinatarioIsIndirizzoPredefinito { get; set; }
        /// <summary>
        /// The shipping address group has the same fields as the recipient group above, filled
        /// independently.
        /// </summary>
        public string SoggettoIndirizzoSpedizioneDocumentoSoggettoDescrizione { get; set; }
        public string SoggettoIndirizzoSpedizioneDocumentoIndirizzo { get; set; }
        public string SoggettoIndirizzoSpedizioneDocumentoCAP { get; set; }
        public string SoggettoIndirizzoSpedizioneDocumentoComuneDescrizione { get; set; }
        public string SoggettoIndirizzoSpedizioneDocumentoProvinciaDescrizione { get; set; }
        public string SoggettoIndirizzoSpedizioneDocumentoStato { get; set; }
        public string SoggettoIndirizzoSpedizioneDocumentoNumeroCivico { get; set; }
        public bool SoggettoIndirizzoSpedizioneDocumentoIsIndirizzoPredefinito { get; set; }
        public string SoggettoBancaSoggettoDescrizione { get; set; }
        /// <summary>
        /// These lists keep insertion order and accept duplicates, unlike the HashSets FatturaDto
        /// uses. Because they are created here, a new object never exposes them as null, though a
        /// caller can still assign null.
        /// </summary>
        public List<FatturaDettaglioSmartDto> FattureDettagliSmartDto { get; set; } = new List<FatturaDettaglioSmartDto>();
        public List<FatturaPagamentoSmartDto> FatturePagamentiSmartDto { get; set; } = new List<FatturaPagamentoSmartDto>();
    }
}
