namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Barcode.
    /// </summary>
    public class Barcode : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Gets or sets the Barcode. Prerequisito Barcode e CodiceLottoGestioneSemplificata sono possibili. 
        /// Barcode e QuantitaBarcodeConversione e UnitaMisuraQuantitaBarcodeConversioneId NO!
        /// </summary>
        public string BarcodeConversione { get; set; }

        /// <summary> 
        /// Gets or sets the QuantitaBarcodeConversione. Prerequisito questa colonna e UnitaMisuraQuantitaBarcodeConversioneId sono possibili.
        /// QuantitaBarcodeConversione e BarcodeConversione e CodiceLottoGestioneSemplificata NO!
        /// </summary>
        public Nullable<decimal> QuantitaBarcodeConversione { get; set; }

        /// <summary>
        /// Gets or sets the UnitaMisuraQuantitaBarcodeConversione. Prerequisito QuantitaBarcodeConversione e questa colonna sono possibili.
        /// QuantitaBarcodeConversione e BarcodeConversione e CodiceLottoGestioneSemplificata NO!
        /// </summary>
        public virtual UnitaMisura UnitaMisuraQuantitaBarcodeConversione { get; set; }

        /// <summary>
        /// Gets or sets the UnitaMisuraQuantitaBarcodeConversioneId. Prerequisito Barcode e CodiceLottoGestioneSemplificata NO! 
        /// </summary>
        public Nullable<long> UnitaMisuraQuantitaBarcodeConversioneId { get; set; }

        /// <summary>
        /// Gets or sets the CodiceLottoGestioneSemplificata.
        /// Senza usare colonna Barcode, QuantitaBarcodeConversione, UnitaMisuraQuantitaBarcodeConversioneId
        /// </summary>
        public string CodiceLottoGestioneSemplificata { get; set; }
    }

}
