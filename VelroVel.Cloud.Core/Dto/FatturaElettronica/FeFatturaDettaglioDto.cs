/*
 * Holds one invoice line for electronic invoicing: order, article description, quantity, unit,
 * discount, prices without tax, and the tax's rate, code, nature and type.
 */
namespace VelroVel.Cloud.Core.Dto.FatturaElettronica
{
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    public class FeFatturaDettaglioDto
    {
        /// <summary>
        /// Set to ";" on every new instance. It is a string property, and Sconto below is a free
        /// string rather than a number.
        /// </summary>
        public string SeparatoreScontiChar { get; set; } = ";";

        /// <summary>
        /// Identificativo tabella dettaglio
        /// </summary>
        public long Id { get; set; }

        public int OrdineDettaglio { get; set; }

        public string? Barcode { get; set; }

        public decimal? ImpostaPercentuale { get; set; }

        public string? DescrizioneArticolo { get; set; }

        public string? ImpostaCodiceNaturaIva { get; set; }

        public string? ImpostaDescrizione { get; set; }

        public string? ImpostaCodice { get; set; }

        public TipoImpostaType? ImpostaTipoImpostaType { get; set; }

        public string? Note { get; set; }

        public decimal Quantita { get; set; }

        public string? UnitaMisuraSimbolo { get; set; }

        public string? Sconto { get; set; }

        /// <summary>
        /// The line total is non-nullable while the unit price is nullable, so an unset total reads
        /// 0 where an unset unit price reads null.
        /// </summary>
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }

        public decimal? PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }

        public long? ProdottoId { get; set; }
    }
}
