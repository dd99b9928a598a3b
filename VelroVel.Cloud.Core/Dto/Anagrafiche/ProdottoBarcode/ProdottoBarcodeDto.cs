/*
 * Read model joining one product to one barcode. BarcodeId, ProdottoId and IsPredefinito are its
 * own data, and the rest is text and numbers flattened from the barcode, the article, its units,
 * tax, reparto, categoria, supplier and prices. GiacenzaObjects starts as an empty list, so code
 * can append to it without a null check.
 */
using System.Collections.Generic;
using System.Data.Entity;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Object;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ProdottoBarcode
{
    public class ProdottoBarcodeDto : BaseAziendaEntityDto
    {
        public string BarcodeCodice { get; set; }
        /// <summary>
        /// Conversion data from the barcode: a second barcode text, a nullable quantity and the
        /// nullable unit for that quantity.
        /// </summary>
        public string BarcodeBarcodeConversione { get; set; }
        public decimal? BarcodeQuantitaBarcodeConversione { get; set; }
        public long? BarcodeUnitaMisuraQuantitaBarcodeConversioneId { get; set; }
        public string BarcodeUnitaMisuraQuantitaBarcodeConversioneDescrizione { get; set; }
        public string ProdottoArticoloProduttoreDescrizione { get; set; }
        public string ProdottoArticoloUnitaMisuraVenditaDescrizione { get; set; }
        public string ProdottoArticoloUnitaMisuraAcquistoDescrizione { get; set; }
        public string ProdottoArticoloUnitaMisuraMagazzinoDescrizione { get; set; }
        public string ProdottoArticoloImpostaDescrizione { get; set; }
        /// <summary>
        /// Tax percentage carried as a string, not a number.
        /// </summary>
        public string ProdottoArticoloImpostaPercentuale { get; set; }
        public string ProdottoArticoloImpostaCodice { get; set; }
        public string ProdottoArticoloRepartoDescrizione { get; set; }
        public string ProdottoArticoloCategoriaDescrizione { get; set; }
        public long ProdottoArticoloId { get; set; }
        public string ProdottoArticoloCodiceArticoloProduttore { get; set; }
        public string ProdottoArticoloCodice { get; set; }
        public string ProdottoArticoloDescrizione { get; set; }
        /// <summary>
        /// Whether the article moves stock, copied onto this row as a plain bool.
        /// </summary>
        public bool ProdottoArticoloIsMovimentaGiacenza { get; set; }
        public long ProdottoArticoloUnitaMisuraMagazzinoId { get; set; }
        public string ProdottoArticoloUnitaMisuraMagazzinoSimbolo { get; set; }
        public string ProdottoArticoloUnitaMisuraAcquistoSimbolo { get; set; }
        public long? ProdottoArticoloUnitaMisuraAcquistoId { get; set; }
        public string ProdottoArticoloUnitaMisuraVenditaSimbolo { get; set; }
        public long? ProdottoArticoloUnitaMisuraVenditaId { get; set; }
        public long? ProdottoArticoloImpostaId { get; set; }
        /// <summary>
        /// Path strings for the article's categoria and reparto, alongside the single-level
        /// descriptions above.
        /// </summary>
        public string CategoriaPath { get; set; }
        public string RepartoPath { get; set; }
        public string ProdottoArticoloArticoloFornitoreCodice { get; set; }
        public string ProdottoArticoloArticoloFornitoreSoggettoDescrizione { get; set; }
        /// <summary>
        /// Non-nullable decimal, so a missing purchase price reads as 0; the list price below
        /// behaves the same way.
        /// </summary>
        public decimal ProdottoArticoloPrezzoAcquistoPrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        /// <summary>
        /// Stock as preformatted text, kept separate from the structured GiacenzaObjects list.
        /// </summary>
        public string ProdottoArticoloGiacenzaString { get; set; }
        public decimal ProdottoArticoloListinoDettaglioPrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public List<GiacenzaObject> GiacenzaObjects { get; set; } = new List<GiacenzaObject>();
        public long BarcodeId { get; set; }
        public long ProdottoId { get; set; }
        /// <summary>
        /// Marks this barcode as the product's default one; it is false when unset.
        /// </summary>
        public bool IsPredefinito { get; set; }
        public string ImmagineCopertinaMiniatura { get; set; }
        public string ImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
        public string ProdottoDescrizioneComposita { get; set; }
    }
}
