/*
 * Holds user options for building an electronic invoice. They cover rounding and sub-folder flags,
 * REA data, an intermediary client and issuer, CONAI settings, document-number formatting, and two
 * withholding setups. Members are grouped by prefix: FatturaElettronica, Rea, Conai and Ritenuta.
 */
namespace VelroVel.Cloud.Core.Dto.FatturaElettronica
{
    public class FeOpzioneUtenteDto
    {
        public bool FatturaElettronicaIsArrotondaTotaleConTagSpecifico { get; set; }

        public bool FatturaElettronicaIsCreaSottoCartellePerBollettario { get; set; }

        /// <summary>
        /// REA values are all nullable strings, including capital and socio unico, so none of them
        /// is parsed or typed here.
        /// </summary>
        public string? ReaNumeroRea { get; set; }

        public string? ReaCapitaleSociale { get; set; }

        public string? ReaSocioUnico { get; set; }

        public string? ReaStatoLiquidazione { get; set; }

        public string? ReaUfficio { get; set; }

        /// <summary>
        /// The intermediary is referenced by a nullable id with its EORI code beside it.
        /// </summary>
        public long? FatturaElettronicaSoggettoClienteIntermediarioId { get; set; }

        public string? FatturaElettronicaSoggettoClienteIntermediarioCodiceEori { get; set; }

        public string? FatturaElettronicaSoggettoEmittente { get; set; }

        public bool ConaiIsAttivo { get; set; }

        public string? ConaiRigaDescrittiva { get; set; }

        public string? CarattereSeparatoreNumeroDocumento { get; set; }

        public bool FatturaElettronicaIsGestioneRigaDescrittiva { get; set; }

        /// <summary>
        /// Three nullable format strings for document numbers: a date pattern, a number pattern and
        /// the overall format.
        /// </summary>
        public string? FatturaElettronicaFormatoNumeroDocumentoDataPattern { get; set; }

        public string? FatturaElettronicaFormatoNumeroDocumentoNumeroPattern { get; set; }

        public string? FatturaElettronicaFormatoNumeroDocumento { get; set; }

        /// <summary>
        /// Prima and Seconda carry parallel fields: IsAttiva, CodiceTipo, CausalePagamento,
        /// Percentuale and TotalePercentuale. Only Seconda adds a Denominazione.
        /// </summary>
        public bool RitenutaPrimaIsAttiva { get; set; }

        public string? RitenutaPrimaCodiceTipo { get; set; }

        public bool RitenutaSecondaIsAttiva { get; set; }

        public string? RitenutaSecondaCodiceTipo { get; set; }

        public string? RitenutaSecondaCausalePagamento { get; set; }

        public string? RitenutaPrimaCausalePagamento { get; set; }

        public string? RitenutaSecondaDenominazione { get; set; }

        /// <summary>
        /// The massimale settings are not split by Prima or Seconda: one on flag and one nullable
        /// cap per client.
        /// </summary>
        public bool RitenutaIsAttivaMassimale { get; set; }

        public decimal? RitenutaMassimalePerCliente { get; set; }

        public decimal? RitenutaPrimaPercentuale { get; set; }

        public decimal? RitenutaPrimaTotalePercentuale { get; set; }

        public decimal? RitenutaSecondaPercentuale { get; set; }

        public decimal? RitenutaSecondaTotalePercentuale { get; set; }

        /// <summary>
        /// The only nullable flag in the type, so unset reads null rather than false.
        /// </summary>
        public bool? FatturaElettronicaIsIncludiEstremiDDTSePresenti {get; set; }
    }
}
