using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Fidelity;
using System;
using System.Collections.Generic;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Coupon
{
    public partial class CouponRegola : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// A new string is generated each time an instance is built, including when Entity
        /// Framework materializes a row. The stored value is then assigned afterwards, so a value
        /// read inside the constructor would not be the stored one.
        /// </summary>
        public string Guid { get; set; } = System.Guid.NewGuid().ToString();
        /// <summary>
        /// Every collection starts empty, never null, so rule setup code can add filters,
        /// emissions, coupons and promoted rows to a new rule at once.
        /// </summary>
        public CouponRegola()
        {
            // The emission and redemption filters are separate lists. A filter added to the wrong
            // list applies to the other phase.
            CouponRegoleFiltriEmissioni = new List<CouponRegolaFiltroEmissione>();
            // Each redemption filter needs a CouponRegolaId, so it cannot exist without its rule.
            CouponRegoleFiltriRiscossioni = new List<CouponRegolaFiltroRiscossione>();
            // Emissions have a required CouponRegolaId even when their CouponId is null, so this
            // list can include emissions that produced no coupon.
            CouponTransazioniEmissioni = new List<CouponTransazioneEmissione>();
            // The name is fully qualified because the namespace Coupon has the same name as the
            // class Coupon.
            Coupons = new List<Entities.Coupon.Coupon>();
            // Promoted rows of the rule. They start empty like the other lists.
            CouponRegolaRighePromozionate = new List<CouponRegolaRigaPromozionata>();
        }

        /// <summary>
        /// Virtual collections are lazy-loaded by Entity Framework. Touching them outside a context
        /// may fail after the context is disposed.
        /// </summary>
        public virtual ICollection<CouponRegolaFiltroEmissione> CouponRegoleFiltriEmissioni { get; set; }
        /// <summary>
        /// Lazy-loaded like the emission filters; see CouponRegolaFiltroRiscossione for the filter
        /// columns.
        /// </summary>
        public virtual ICollection<CouponRegolaFiltroRiscossione> CouponRegoleFiltriRiscossioni { get; set; }
        /// <summary>
        /// Lazy-loaded. This can grow with every issue transaction, so avoid enumerating it without
        /// a filter.
        /// </summary>
        public virtual ICollection<CouponTransazioneEmissione> CouponTransazioniEmissioni { get; set; }
        /// <summary>
        /// Lazy-loaded. Coupons are the issued instances that carry their own copy of the discount
        /// fields.
        /// </summary>
        public virtual ICollection<Entities.Coupon.Coupon> Coupons { get; set; }
        /// <summary>
        /// Lazy-loaded list of promoted rows; assigning null here discards the empty list from the
        /// constructor.
        /// </summary>
        public virtual ICollection<CouponRegolaRigaPromozionata> CouponRegolaRighePromozionate { get; set; }


        //virtual Valuta
        public virtual Valuta Valuta { get; set; }
        //NOT required
        public long? ValutaId { get; set; }

        //virtual Imposta
        public virtual Imposta Imposta { get; set; }
        //NOT required
        public long? ImpostaId { get; set; }



        //required
        public bool IsAttiva { get; set; }

        //required
        public TipoCouponType TipoCouponType { get; set; }

        //required
        public TrasferimentoCouponType TrasferimentoCouponType { get; set; }

        //NOT required
        public string Note { get; set; }






        //required
        public CodiceCouponType CodiceCouponType { get; set; }

        //NOT required
        public string CodiceCoupon { get; set; }

        //NOT required
        public string PrefissoCodiceCoupon { get; set; }

        //NOT required
        public decimal? QtaDisponibile { get; set; }

        //NOT required
        public decimal? QtaPerCliente { get; set; }

        //required
        public LimiteTemporaleCouponType LimiteTemporaleCouponType { get; set; }




        /// <summary>
        /// Emissione
        /// </summary>


        //required
        public bool IsAttivazioneDaPuntoCassa { get; set; }

        //required
        public bool IsAttivazioneDaTotem { get; set; }

        //required
        public bool IsAttivazioneDaSitoWeb { get; set; }

        //NOT required, data inizio emissione
        public DateTime? EmissioneCouponValidoDa { get; set; }

        //NOT required, data fine emissione
        public DateTime? EmissioneCouponValidoA { get; set; }



        //required
        public bool IsEmissioneCouponValidoLunedi { get; set; }

        //required
        public bool IsEmissioneCouponValidoMartedi { get; set; }

        //required
        public bool IsEmissioneCouponValidoMercoledi { get; set; }

        //required
        public bool IsEmissioneCouponValidoGiovedi { get; set; }

        //required
        public bool IsEmissioneCouponValidoVenerdi { get; set; }

        //required
        public bool IsEmissioneCouponValidoSabato { get; set; }

        //required
        public bool IsEmissioneCouponValidoDomenica { get; set; }


        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoDaOraLunedi { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoAOraLunedi { get; set; }


        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoDaOraMartedi { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoAOraMartedi { get; set; }



        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoDaOraMercoledi { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoAOraMercoledi { get; set; }



        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoDaOraGiovedi { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoAOraGiovedi { get; set; }



        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoDaOraVenerdi { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoAOraVenerdi { get; set; }


        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoDaOraSabato { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoAOraSabato { get; set; }



        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoDaOraDomenica { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? EmissioneCouponValidoAOraDomenica { get; set; }




        //required
        public bool IsStampa { get; set; }




        //required
        public TipoClienteCouponType TipoClienteCouponType { get; set; }



        //virtual FidelityCampagna
        public virtual FidelityCampagna FidelityCampagna { get; set; }
        //NOT required
        public long? FidelityCampagnaId { get; set; }


        //virtual FidelityIniziativa
        public virtual FidelityIniziativa FidelityIniziativa { get; set; }
        //NOT required
        public long? FidelityIniziativaId { get; set; }








        /// <summary>
        /// API_CALCOLO_COUPON
        /// </summary>


        //required
        public TipoCalcoloCouponType TipoCalcoloCouponType { get; set; }



        //required
        public int NumeroTransazioni { get; set; }

        //required
        public ModalitaCalcoloCouponType ModalitaCalcoloCouponType { get; set; }



        //required
        public QuantitativoMinimoEmissioneCouponType QuantitativoMinimoEmissioneCouponType { get; set; }

        //required
        public decimal ImportoMinimoEmissioneConScontoConImposta { get; set; }

        //required
        public decimal QuantitativoMinimoEmissione { get; set; }



        //required
        public bool IsScontoInseritoManualmente { get; set; }


        //required
        public TipoScontoCouponType TipoScontoCouponType { get; set; }

        //NOT required
        public decimal? ScontoPercentuale { get; set; }

        //NOT required
        public decimal? ScontoAValore { get; set; }






        /// <summary>
        /// API_Riscossione_Coupon
        /// </summary>


        //required
        public ModalitaRiscossioneCouponType ModalitaRiscossioneCouponType { get; set; }



        //required
        public bool IsCumulabileConAltriCoupon { get; set; }

        //required
        public bool IsCumulabileConAltriCouponDellaStessaRegola { get; set; }

        //required
        public bool IsRiscossioneNelNegozioDiEmissione { get; set; }




        //required
        public int NumeroGiorniValiditaCouponDopoEmissioneDa { get; set; }

        //NOT required
        public int? NumeroGiorniValiditaCouponDopoEmissionePer { get; set; }



        //NOT required, data inizio riscossione
        public DateTime? RiscossioneCouponValidoDa { get; set; }

        //NOT required, data fine riscossione
        public DateTime? RiscossioneCouponValidoA { get; set; }



        //required
        public bool IsRiscossioneCouponValidoLunedi { get; set; }

        //required
        public bool IsRiscossioneCouponValidoMartedi { get; set; }

        //required
        public bool IsRiscossioneCouponValidoMercoledi { get; set; }

        //required
        public bool IsRiscossioneCouponValidoGiovedi { get; set; }

        //required
        public bool IsRiscossioneCouponValidoVenerdi { get; set; }

        //required
        public bool IsRiscossioneCouponValidoSabato { get; set; }

        //required
        public bool IsRiscossioneCouponValidoDomenica { get; set; }



        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoDaOraLunedi { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoAOraLunedi { get; set; }


        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoDaOraMartedi { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoAOraMartedi { get; set; }



        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoDaOraMercoledi { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoAOraMercoledi { get; set; }



        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoDaOraGiovedi { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoAOraGiovedi { get; set; }



        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoDaOraVenerdi { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoAOraVenerdi { get; set; }


        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoDaOraSabato { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoAOraSabato { get; set; }



        //NOT required, ora di inzio di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoDaOraDomenica { get; set; }

        //NOT required, ora di fine di ogni giorno lavorativo
        public DateTime? RiscossioneCouponValidoAOraDomenica { get; set; }





        //required
        public QuantitativoMinimoRiscossioneCouponType QuantitativoMinimoRiscossioneCouponType { get; set; }

        //required
        public decimal ImportoMinimoRiscossioneConScontoConImposta { get; set; }

        //required
        public decimal QuantitativoMinimoRiscossione { get; set; }



        //required
        public ModalitaRiscossioneScontoCouponType ModalitaRiscossioneScontoCouponType { get; set; }



        //required
        public bool IsEscludiDaRiscossioneProdottoInPromoOScontato { get; set; }






        /// <summary>
        /// COUPON EROGATO PER LA CAMPAGNA
        /// </summary>


        //required
        public TipoCouponErogatoType TipoCouponErogatoType { get; set; }



        //required
        public TipoScontoSuCouponErogatoType TipoScontoSuCouponErogatoType { get; set; }

    }
}
