/*
 * Describes one rule of a FidelityIniziativa. It holds a FidelityTipoRegolaType, an optional scope
 * on a Reparto, Categoria or Articolo, and weekday, time and date windows. It also holds
 * thresholds and bonus amounts, storno values, a sconto and an optional CouponRegola. Detail rows
 * and ModalitaIncasso exclusion rows hang off it as two child collections, which the constructor
 * starts empty.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Coupon;
using VelroVel.Cloud.Core.Entities.Fidelity;
using VelroVel.Cloud.Core.Entities.Pagamenti;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class FidelityRegola : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// CategoriaPath and RepartoPath are [NotMapped], so they are neither read from nor written
        /// to the store, and they stay null until code sets them.
        /// </summary>
        [NotMapped]
        public string CategoriaPath { get; set; }

        [NotMapped]
        public string RepartoPath { get; set; }
        public virtual FidelityIniziativa FidelityIniziativa { get; set; }
        public Nullable<long> FidelityIniziativaId { get; set; }

        public FidelityTipoRegolaType FidelityTipoRegolaType { get; set; }

        public virtual Reparto Reparto { get; set; }
        public Nullable<long> RepartoId { get; set; }
        
        public virtual Categoria Categoria { get; set; }
        public Nullable<long> CategoriaId { get; set; }
        
        public virtual Articolo Articolo { get; set; }
        public Nullable<long> ArticoloId { get; set; }
        
        /// <summary>
        /// The weekdays are kept in one string whose format is set by the code that writes it; this
        /// class does not parse it.
        /// </summary>
        public string GiorniSettimanaValidita { get; set; }
        public Nullable<DateTime> OraGiornoSettimanaValidoDa { get; set; }
        public Nullable<DateTime> OraGiornoSettimanaValidoA { get; set; }
        public Nullable<DateTime> DataRegolaValidaDa { get; set; }
        public Nullable<DateTime> DataRegolaValidaA { get; set; }

        /// <summary>
        /// Each threshold and bonus is nullable, so null and 0 are distinct states.
        /// </summary>
        public Nullable<decimal> SogliaPuntiBonus { get; set; }
        public Nullable<decimal> PuntiBonus { get; set; }
        public Nullable<decimal> SogliaImportoBonus { get; set; }
        public Nullable<decimal> ImportoBonus { get; set; }
        public Nullable<decimal> ImportoMinimoErogazionePremio { get; set; }
        public FidelityTipoBonusType FidelityTipoBonusType { get; set; }

        public Nullable<decimal> PuntiStorno { get; set; }
        public Nullable<decimal> ImportoStorno { get; set; }

        public virtual Valuta Valuta { get; set; }
        public Nullable<long> ValutaId { get; set; }

        public TipoScontoFidelityType TipoScontoFidelityType { get; set; }
        public Nullable<decimal> ValoreSconto { get; set; }

        public virtual CouponRegola CouponRegola { get; set; }
        public Nullable<long> CouponRegolaId { get; set; }

        public virtual ICollection<FidelityRegolaDettaglio> FidelityRegolaDettagli { get; set; }
        public virtual ICollection<FidelityRegolaEscludiModalitaIncasso> FidelityRegolaEscludiModalitaIncassi { get; set; }

        public FidelityRegola()
        {
            // Both collections start as empty Lists, so items can be added without a null check.
            // Unlike a HashSet, a List keeps duplicates and insertion order.
            FidelityRegolaDettagli = new List<FidelityRegolaDettaglio>();
            FidelityRegolaEscludiModalitaIncassi = new List<FidelityRegolaEscludiModalitaIncasso>();
        }
    }
}
