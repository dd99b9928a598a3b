/*
 * Result of a barcode price calculation: the matched article and product with their tax, units of
 * measure and descriptions, the computed price object and per-warehouse stock rows.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class CalcolaPrezzoVenditaByBarcodeProjectionObject
    {
        public long? ArticoloImpostaId { get; set; }
        public string ArticoloImpostaCodice { get; set; }
        public decimal? ArticoloImpostaPercentuale { get; set; }
        public long? ArticoloUnitaMisuraAcquistoId { get; set; }
        public long? ArticoloUnitaMisuraMagazzinoId { get; set; }
        public long? ArticoloUnitaMisuraVenditaId { get; set; }
        public string ArticoloUnitaMisuraAcquistoSimbolo { get; set; }
        public string ArticoloUnitaMisuraMagazzinoSimbolo { get; set; }
        public string ArticoloUnitaMisuraVenditaSimbolo { get; set; }
        public bool ArticoloIsMovimentaGiacenza { get; set; }
        public long? ArticoloId { get; set; }
        public string ArticoloCodice { get; set; }
        public string ArticoloDescrizione { get; set; }
        public long? ProdottoId { get; set; }
        public string ProdottoDescrizioneComposita { get; set; }
        /// <summary>
        /// This list has no initializer, so it is null until filled, unlike GiacenzaObjects below.
        /// </summary>
        public List<string> ProdottoBarcodes { get; set; }
        public PrezzoVenditaCalcolatoObject PrezzoVenditaCalcolatoObject { get; set; }
        /// <summary>
        /// This list starts empty, so callers can append or enumerate stock rows without a null
        /// check.
        /// </summary>
        public List<GiacenzaObject> GiacenzaObjects { get; set; } = new List<GiacenzaObject>();
    }
}
