/*
 * Vendita riga fact row that ties a DimensioneProdotto to the Azienda, Tempo, UnitaMisura,
 * TipoDocumento, Imposta and Magazzino dimensions and to the Utente who sold it. Each link is a
 * virtual navigation property with a nullable key. The row carries Quantita, riga totals and unit
 * prices, for sale and acquisto, as non-nullable decimals.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Fatto
{
    public class FattoVenditaOraria : BaseFattoDataMart
    {
        public virtual DimensioneAzienda DimensioneAzienda { get; set; }
        public long? DimensioneAziendaId { get; set; }
        
        public virtual DimensioneTempo DimensioneTempo { get; set; }
        public long? DimensioneTempoId { get; set; }
        
        public virtual DimensioneProdotto DimensioneProdotto { get; set; }
        public long? DimensioneProdottoId { get; set; }
        
        public virtual DimensioneUnitaMisura DimensioneUnitaMisura { get; set; }
        public long? DimensioneUnitaMisuraId { get; set; }
        
        public virtual DimensioneTipoDocumento DimensioneTipoDocumento { get; set; }
        public long? DimensioneTipoDocumentoId { get; set; }
        
        public virtual DimensioneImposta DimensioneImposta { get; set; }
        public long? DimensioneImpostaId { get; set; }
        
        public virtual DimensioneMagazzino DimensioneMagazzino { get; set; }
        public long? DimensioneMagazzinoId { get; set; }
        
        /// <summary>
        /// Decimal, so fractional quantities are possible.
        /// </summary>
        public decimal Quantita { get; set; }
        /// <summary>
        /// Totale fields hold riga amounts and PrezzoUnitario fields hold per-unit amounts. This
        /// type does not keep one equal to the other times Quantita.
        /// </summary>
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        /// <summary>
        /// Nullable, so an unknown value stays apart from false.
        /// </summary>
        public bool? IsPietanza { get; set; }
        
        /// <summary>
        /// Points to the operational Utente type rather than to a data-mart dimension.
        /// </summary>
        public virtual Utente UtenteVendita { get; set; }
        public long? UtenteVenditaId { get; set; }
    }
}
