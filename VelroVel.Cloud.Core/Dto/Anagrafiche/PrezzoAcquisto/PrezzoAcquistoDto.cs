/*
 * Describes a product's purchase price from a supplier article, as a read class and a save class.
 * The save class carries the keys, the two prices without tax, the discount text and the catalogue
 * reference. The read class repeats these and adds supplier, tax, currency and product text, plus
 * the two prices with tax.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.PrezzoAcquisto
{
    public class PrezzoAcquistoDto : BaseAziendaEntityDto
    {
        public string ArticoloFornitoreCodice { get; set; }
        public string ArticoloFornitoreDescrizione { get; set; }
        public long? ArticoloFornitoreSoggettoId { get; set; }
        public string ArticoloFornitoreSoggettoDescrizione { get; set; }
        public string ImpostaDescrizione { get; set; }
        public string ValutaDescrizione { get; set; }
        public string ValutaSimbolo { get; set; }
        public bool ArticoloFornitoreIsPredefinito { get; set; }
        public string ProdottoDescrizioneComposita { get; set; }
        /// <summary>
        /// The with-tax prices appear only on the read class, so they cannot be sent through the
        /// save class.
        /// </summary>
        public decimal PrezzoAcquistoUnitarioSenzaScontoConImposta { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoConImposta { get; set; }


        public long ArticoloFornitoreId { get; set; }
        public long ProdottoId { get; set; }
        public long ValutaId { get; set; }
        /// <summary>
        /// The only optional key; the other three are plain long and read as 0 when not set.
        /// </summary>
        public long? ImpostaId { get; set; }
        public decimal PrezzoAcquistoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        /// <summary>
        /// Held as text rather than a number, and this class does not fix its format.
        /// </summary>
        public string Sconto { get; set; }
        public string RiferimentoCatalogoFornitore { get; set; }
    }

    public class PrezzoAcquistoDtoSave : BaseEntityDtoSave
    {
        public long ArticoloFornitoreId { get; set; }
        public long ProdottoId { get; set; }
        public long ValutaId { get; set; }
        public long? ImpostaId { get; set; }
        public decimal PrezzoAcquistoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public string Sconto { get; set; }
        public string RiferimentoCatalogoFornitore { get; set; }
    }
}
