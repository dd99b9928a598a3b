using VelroVel.Cloud.Core.Entities.Coupon;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.Coupon
{
    /// <summary>
    /// Classe che racchiude i parametri condivisi tra il calcolo dei coupon e l'emissione dei coupon
    /// </summary>
    public class CouponEmettibiliSpesaReturnObject
    {
        /// <summary>
        /// Both the rule entity and its id are carried, so the id stays usable when the navigation
        /// object is not loaded.
        /// </summary>
        public CouponRegola CouponRegola { get; set; }
        public long CouponRegolaId { get; set; }
        public FwkEnumeratori.TipoTransazioneEmissioneCouponType TipoTransazioneEmissioneCouponType { get; set; }
        /// <summary>
        /// L'emissione dei coupon spesa è basata sulla prima/ultima transazione, la seconda transazione, la terza transazione
        /// Converrà utilizzare gli indici 0/1/2 per riferirsi a queste transazioni
        /// </summary>
        public List<long> CouponTransazioneEmissioneParzialiIds { get; set; } = new List<long>();

        /// <summary>
        /// Numero di transazioni mancanti a raggiungere la soglia di emissione
        /// </summary>
        public int NumeroTransazioniMancanti { get; set; }
        /// <summary>
        /// Nullable: the computation can run without an owning subject.
        /// </summary>
        public long? SoggettoId { get; set; }
        /// <summary>
        /// Null means no available-quantity limit was set, which is not the same as a limit of
        /// zero.
        /// </summary>
        public decimal? QtaDisponibile { get; set; }
        public decimal QuantitaTotaleTransazioneFiltrato { get; set; }
        public decimal ImportoTotaleTransazioneFiltrato { get; set; }
        public decimal ImportoScontoSulTransatoPregresso { get; set; }
        public long? ValutaImportoId { get; set; }
        /// <summary>
        /// The rule and the input are kept as JSON text so the log can show what the computation
        /// saw.
        /// </summary>
        public string CouponRegolaJson { get; set; }
        public string InputObjectJson { get; set; }
        public string Log { get; set; }
        public FwkEnumeratori.TipoScontoCouponType TipoScontoCouponType { get; set; }
        /// <summary>
        /// Which of the two discount values applies depends on TipoScontoCouponType; the other can
        /// stay null.
        /// </summary>
        public decimal? ScontoPercentuale { get; set; }
        public decimal? ScontoAValore { get; set; }
        public long? ValutaScontoAValoreId { get; set; }
    }
}
