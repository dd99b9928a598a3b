/*
 * Vendita header fact row linking eight data-mart dimensions and two ordinary entities: Utente
 * from Abilitazione and Soggetto from Anagrafiche. Each link is a virtual navigation property
 * beside a nullable key. The four measures are non-nullable, so a row always has numbers,
 * defaulting to 0, even when every link is null.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Fatto
{
    public class FattoTestataVenditaExtra : BaseFattoDataMart
    {
        public virtual DimensioneAzienda DimensioneAzienda { get; set; }
        public long? DimensioneAziendaId { get; set; }
        
        public virtual DimensionePosizione DimensionePosizione { get; set; }
        public long? DimensionePosizioneId { get; set; }
        
        public virtual DimensioneTempo DimensioneTempo { get; set; }
        public long? DimensioneTempoId { get; set; }
        
        public virtual DimensioneIncasso DimensioneIncasso { get; set; }
        public long? DimensioneIncassoId { get; set; }
        
        public virtual DimensioneTipoDocumento DimensioneTipoDocumento { get; set; }
        public long? DimensioneTipoDocumentoId { get; set; }
        
        public virtual DimensioneMagazzino DimensioneMagazzino { get; set; }
        public long? DimensioneMagazzinoId { get; set; }

        public virtual DimensioneValuta DimensioneValuta { get; set; }
        public long? DimensioneValutaId { get; set; }

        public virtual DimensioneFidelity DimensioneFidelity { get; set; }
        public long? DimensioneFidelityId { get; set; }

        /// <summary>
        /// UtenteCreazione and Soggetto point at operational entity types, not at data-mart
        /// dimension rows.
        /// </summary>
        public virtual Utente UtenteCreazione { get; set; }
        public long? UtenteCreazioneId { get; set; }

        public virtual Soggetto Soggetto { get; set; }
        public long? SoggettoId { get; set; }
        
        /// <summary>
        /// A long count of documents, not a decimal like the counters on FattoWidget.
        /// </summary>
        public long NumeroDocumenti { get; set; }
        /// <summary>
        /// The three amounts are stored separately and this type does not check that
        /// ValoreConImposta equals ValoreSenzaImposta plus Imposta, as in 122 = 100 + 22.
        /// </summary>
        public decimal ValoreConImposta { get; set; }
        public decimal ValoreSenzaImposta { get; set; }
        public decimal Imposta { get; set; }
    }
}
