/*
 * Holds the header of one invoice for electronic invoicing: number and date, external reference,
 * withholdings, split payment, total, dichiarazione d'intento, three expense kinds, IBAN,
 * sezionale and causale. The expenses trasporto, bollo and incasso follow one pattern. Each has a
 * non-nullable amount plus a nullable percentage, natura IVA code, tax type, description and code
 * for the tax applied to it.
 */
namespace VelroVel.Cloud.Core.Dto.FatturaElettronica
{
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    using System;

    public class FeFatturaDto
    {
        /// <summary>
        /// Id tabella fattura
        /// </summary>
        public long Id { get; set; }

        public DateTime? DataOraDocumento { get; set; }

        public long? NumeroDocumento { get; set; }

        public bool IsPubblicaAmministrazione { get; set; }

        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }

        public string? RiferimentoDocumentoEsterno { get; set; }

        /// <summary>
        /// The two ritenute come in pairs: an on flag and a nullable amount for 1 and for 2.
        /// </summary>
        public bool IsAttivaRitenuta1 { get; set; }

        public bool IsAttivaRitenuta2 { get; set; }

        public decimal? Ritenuta1 { get; set; }

        public decimal? Ritenuta2 { get; set; }

        public decimal? SplitPayment { get; set; }

        public decimal? TotaleDocumento { get; set; }

        public long? DichiarazioneIntentoId { get; set; }

        public string? Note { get; set; }

        /// <summary>
        /// Non-nullable like the other two expense amounts, so an unset expense reads 0 rather than
        /// null.
        /// </summary>
        public decimal SpeseTrasporto { get; set; }

        public decimal? ImpostaSpeseTrasportoPercentuale { get; set; }
        public string? ImpostaSpeseTrasportoCodiceNaturaIva { get; set; }
        public TipoImpostaType? ImpostaSpeseTrasportoTipoImpostaType { get; set; }
        public string? ImpostaSpeseTrasportoDescrizione { get; set; }
        public string? ImpostaSpeseTrasportoCodice { get; set; }

        public decimal SpeseBollo { get; set; }

        public decimal? ImpostaSpeseBolloPercentuale { get; set; }
        public string? ImpostaSpeseBolloCodiceNaturaIva { get; set; }
        public TipoImpostaType? ImpostaSpeseBolloTipoImpostaType { get; set; }
        public string? ImpostaSpeseBolloDescrizione { get; set; }
        public string? ImpostaSpeseBolloCodice { get; set; }

        public decimal SpeseIncasso { get; set; }

        public decimal? ImpostaSpeseIncassoPercentuale { get; set; }
        public string? ImpostaSpeseIncassoCodiceNaturaIva { get; set; }
        public TipoImpostaType? ImpostaSpeseIncassoTipoImpostaType { get; set; }
        public string? ImpostaSpeseIncassoDescrizione { get; set; }
        public string? ImpostaSpeseIncassoCodice { get; set; }

        public string? Iban { get; set; }

        public string? SezionaleDescrizione { get; set; }

        public string? CausaleDocumentoCodice { get; set; }

        /// <summary>
        /// The only required causale field; the causale code, PA document type and external code
        /// beside it are nullable.
        /// </summary>
        public long CausaleDocumentoId { get; set; }

        public string? CausaleDocumentoTipoDocumentoPA { get; set; }

        public string? CausaleDocumentoCodiceCausaleEsterna { get; set; }

        /// <summary>
        /// Registration number and date of the dichiarazione d'intento, kept beside
        /// DichiarazioneIntentoId above; all three are nullable.
        /// </summary>
        public int? DichiarazioneIntentoNumeroRegistrazione { get; set; }

        public DateTime? DichiarazioneIntentoDataRegistrazione { get; set; }
    }
}
