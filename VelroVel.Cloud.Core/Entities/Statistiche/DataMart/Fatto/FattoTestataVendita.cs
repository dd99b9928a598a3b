/*
 * Defines a sales-header fact row for a data mart. Each row has nine nullable keys into dimension
 * tables plus an optional creating user. Its measures are a document count and values with tax,
 * without tax, and the tax itself.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione;
using System;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Fatto
{
    public class FattoTestataVendita : BaseFattoDataMart
    {
        /// <summary>
        /// Every dimension key is nullable, so a row can be stored when a dimension is unknown, and
        /// grouping on that key then yields a null bucket.
        /// </summary>
        public virtual DimensioneAzienda DimensioneAzienda { get; set; }
        public Nullable<long> DimensioneAziendaId { get; set; }

        public virtual DimensioneTempo DimensioneTempo { get; set; }
        public Nullable<long> DimensioneTempoId { get; set; }

        public virtual DimensioneValuta DimensioneValuta { get; set; }
        public Nullable<long> DimensioneValutaId { get; set; }

        public virtual DimensioneMagazzino DimensioneMagazzino { get; set; }
        public Nullable<long> DimensioneMagazzinoId { get; set; }

        public virtual DimensioneSezionale DimensioneSezionale { get; set; }
        public Nullable<long> DimensioneSezionaleId { get; set; }

        public virtual DimensioneListino DimensioneListino { get; set; }
        public Nullable<long> DimensioneListinoId { get; set; }

        public virtual DimensioneCassa DimensioneCassa { get; set; }
        public Nullable<long> DimensioneCassaId { get; set; }

        public virtual DimensionePagamento DimensionePagamento { get; set; }
        public Nullable<long> DimensionePagamentoId { get; set; }

        public virtual DimensioneTipoDocumento DimensioneTipoDocumento { get; set; }
        public Nullable<long> DimensioneTipoDocumentoId { get; set; }

        public virtual Utente UtenteCreazione { get; set; }
        public Nullable<long> UtenteCreazioneId { get; set; }

        /// <summary>
        /// The three money measures are decimals. Nothing in this class ties ValoreConImposta to
        /// ValoreSenzaImposta plus Imposta, so keeping them consistent is up to whoever loads the
        /// rows.
        /// </summary>
        public long NumeroDocumenti { get; set; }
        public decimal ValoreConImposta { get; set; }
        public decimal ValoreSenzaImposta { get; set; }
        public decimal Imposta { get; set; }
    }


}
