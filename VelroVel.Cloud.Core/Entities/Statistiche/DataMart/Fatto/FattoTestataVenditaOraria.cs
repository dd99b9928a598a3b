/*
 * Vendita header fact with the same four measures as FattoTestataVenditaExtra but fewer links. It
 * reaches only the Azienda, Tempo, Valuta, Magazzino and TipoDocumento dimensions, with no
 * Posizione, Incasso, Fidelity, Utente or Soggetto.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Fatto
{
    public class FattoTestataVenditaOraria : BaseFattoDataMart
    {
        public virtual DimensioneAzienda DimensioneAzienda { get; set; }
        public long? DimensioneAziendaId { get; set; }
        
        public virtual DimensioneTempo DimensioneTempo { get; set; }
        public long? DimensioneTempoId { get; set; }

        public virtual DimensioneValuta DimensioneValuta { get; set; }
        public long? DimensioneValutaId { get; set; }
        
        public virtual DimensioneMagazzino DimensioneMagazzino { get; set; }
        public long? DimensioneMagazzinoId { get; set; }
        
        public virtual DimensioneTipoDocumento DimensioneTipoDocumento { get; set; }
        public long? DimensioneTipoDocumentoId { get; set; }
        
        /// <summary>
        /// Non-nullable measures that read 0 when they are not set.
        /// </summary>
        public long NumeroDocumenti { get; set; }
        public decimal ValoreConImposta { get; set; }
        public decimal ValoreSenzaImposta { get; set; }
        public decimal Imposta { get; set; }
    }
}
