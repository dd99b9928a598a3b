/*
 * Defines a sales-line fact row for a data mart, with eight nullable keys to dimension tables. It
 * has optional links to the selling user and a header Soggetto. Its decimal measures cover
 * quantity, line totals with and without tax, purchase cost and unit prices.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione;
using System;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Fatto
{

    public class FattoVendita : BaseFattoDataMart
    {
        /// <summary>
        /// Each dimension key is nullable, so a line can be stored with an unknown dimension and
        /// will fall into a null group when aggregated.
        /// </summary>
        public virtual DimensioneAzienda DimensioneAzienda { get; set; }
        public Nullable<long> DimensioneAziendaId { get; set; }

        public virtual DimensioneTempo DimensioneTempo { get; set; }
        public Nullable<long> DimensioneTempoId { get; set; }

        public virtual DimensioneProdotto DimensioneProdotto { get; set; }
        public Nullable<long> DimensioneProdottoId { get; set; }

        public virtual DimensioneUnitaMisura DimensioneUnitaMisura { get; set; }
        public Nullable<long> DimensioneUnitaMisuraId { get; set; }

        public virtual DimensioneTipoDocumento DimensioneTipoDocumento { get; set; }
        public Nullable<long> DimensioneTipoDocumentoId { get; set; }

        public virtual DimensioneImposta DimensioneImposta { get; set; }
        public Nullable<long> DimensioneImpostaId { get; set; }

        public virtual DimensioneMagazzino DimensioneMagazzino { get; set; }
        public Nullable<long> DimensioneMagazzinoId { get; set; }

        public virtual DimensioneCassa DimensioneCassa { get; set; }
        public Nullable<long> DimensioneCassaId { get; set; }

        /// <summary>
        /// Line totals are named as discounted while unit prices are named as undiscounted, so
        /// quantity times a unit price need not equal a line total.
        /// </summary>
        public decimal Quantita { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        /// <summary>
        /// A separate with-tax unit price kept for menu engineering beside the plain one; this
        /// class does not derive one from the other.
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoConImpostaMenuEngineering { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        /// <summary>
        /// Nullable, so a row can leave IsPietanza unset as well as true or false.
        /// </summary>
        public bool? IsPietanza { get; set; }

        public virtual Utente UtenteVendita { get; set; }
        public Nullable<long> UtenteVenditaId { get; set; }

        /// <summary>
        /// SoggettoTestata uses its own nullable key, separate from the dimension keys above, and
        /// links straight to the Soggetto entity.
        /// </summary>
        public virtual Soggetto SoggettoTestata { get; set; }
        public Nullable<long> SoggettoTestataId { get; set; }

    }
}
