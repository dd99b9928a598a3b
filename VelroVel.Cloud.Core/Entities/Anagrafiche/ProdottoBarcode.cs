/*
 * Join row between a required Barcode and a required Prodotto, with an IsPredefinito flag; the
 * NotMapped properties above carry display values and are never stored.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Object;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class ProdottoBarcode : BaseAziendaEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        [NotMapped]
        public string CategoriaPath { get; set; }

        /// <summary>
        /// Starts as an empty list, so callers can add to it without a null check; it is not
        /// persisted.
        /// </summary>
        [NotMapped]
        public List<GiacenzaObject> GiacenzaObjects { get; set; } = new List<GiacenzaObject>();

        [NotMapped]
        public string RepartoPath { get; set; }
        
        [NotMapped]
        public string ProdottoArticoloArticoloFornitoreCodice { get; set; }
        [NotMapped]
        public string ProdottoArticoloArticoloFornitoreSoggettoDescrizione { get; set; }
        /// <summary>
        /// The two price properties are non-nullable decimals, so when nothing fills them they read
        /// as 0, which looks the same as a real zero price.
        /// </summary>
        [NotMapped]
        public decimal ProdottoArticoloPrezzoAcquistoPrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        [NotMapped]
        public string ProdottoArticoloGiacenzaString { get; set; }
        [NotMapped]
        public decimal ProdottoArticoloListinoDettaglioPrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }



        public virtual Barcode Barcode { get; set; }
        public long BarcodeId { get; set; }
        public virtual Prodotto Prodotto { get; set; }
        public long ProdottoId { get; set; }
        public bool IsPredefinito { get; set; }
    }
}
