/*
 * Describes one detail row of a stock movement as read back, combining the stored row values with
 * product, stock, unit and tax details taken from related records. The first group of fields has
 * no counterpart in MovimentoMagazzinoDettaglioDtoIudSave, while the rest mirror it by name and
 * type.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoDettaglio
{
    public class MovimentoMagazzinoDettaglioDto : BaseAziendaEntityDto
    {
        #region ================================================================= PROPERTIES

        public string ProdottoDescrizioneComposita { get; set; }
        /// <summary>
        /// The three stock quantities are plain decimals defaulting to 0, so an unfilled row looks
        /// like zero stock.
        /// </summary>
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
        public string UnitaMisuraSimbolo { get; set; }
        /// <summary>
        /// The tax percentage is a string, not a number, so any arithmetic on it needs a conversion
        /// outside this class.
        /// </summary>
        public string ImpostaPercentuale { get; set; }
        public string ImpostaCodice { get; set; }
        public string ProdottoArticoloCodice { get; set; }
        /// <summary>
        /// ProdottoArticoloId is a plain long while ProdottoId below is nullable, so a row with no
        /// product reads 0 here and null there.
        /// </summary>
        public long ProdottoArticoloId { get; set; }
        public long ProdottoArticoloUnitaMisuraMagazzinoId { get; set; }
        public string CausaleRigaDocumentoCodice { get; set; }
        public string CausaleRigaDocumentoDescrizione { get; set; }


        /// <summary>
        /// From here the properties match MovimentoMagazzinoDettaglioDtoIudSave, which also
        /// declares a Guid that this read row lacks.
        /// </summary>
        public long MovimentoMagazzinoId { get; set; }
        public int OrdineDettaglio { get; set; }
        public long? ProdottoId { get; set; }
        public long? CausaleRigaDocumentoId { get; set; }
        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }
        public decimal Quantita { get; set; }
        public long? UnitaMisuraId { get; set; }
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        public string Sconto { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        public long? ImpostaId { get; set; }
        public ScontoType ScontoType { get; set; }
        public string Note { get; set; }
        public long? MovimentoMagazzinoDettaglioCollegatoId { get; set; }
        /// <summary>
        /// Nullable, unlike Quantita, so an absent per-package quantity is null rather than 0.
        /// </summary>
        public decimal? QuantitaCollo { get; set; }
        #endregion
    }
}
