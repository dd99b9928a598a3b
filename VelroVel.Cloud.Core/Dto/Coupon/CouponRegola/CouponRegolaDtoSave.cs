/*
 * Carries the writable fields of a coupon rule for a save, inheriting BaseCodiceDescrizioneDtoSave
 * rather than the entity base used by CouponRegolaDto. It repeats the stored fields of
 * CouponRegolaDto but declares no descriptive strings, no image fields and no Codice or
 * Descrizione of its own. Guid is the only property with an initializer. Each class declares these
 * members separately, so a stored field added to CouponRegolaDto needs a matching property here.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Coupon.CouponRegola
{
    /// <summary>
    /// SAVE REGOLA COUPON
    /// </summary>
    public class CouponRegolaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        //CAMPI DB                
        public bool IsAttiva { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// A null ValutaId or ImpostaId saves a rule with no currency or no tax reference.
        /// </summary>
        public long? ValutaId { get; set; }
        public long? ImpostaId { get; set; }
        /// <summary>
        /// Enum properties are non-nullable; if nothing assigns one, it holds the enum's zero
        /// value.
        /// </summary>
        public TipoCouponType TipoCouponType { get; set; }        
        public TrasferimentoCouponType TrasferimentoCouponType { get; set; } // da enum
        public CodiceCouponType CodiceCouponType { get; set; } // da enum
        public string CodiceCoupon { get; set; }
        public string PrefissoCodiceCoupon { get; set; }
        /// <summary>
        /// Null quantities stay distinct from 0, as in CouponRegolaDto.
        /// </summary>
        public decimal? QtaDisponibile { get; set; }
        public decimal? QtaPerCliente { get; set; }
        public LimiteTemporaleCouponType LimiteTemporaleCouponType { get; set; } // da enum
        /// <summary>
        /// The channel flags default to false, so a fresh instance is enabled on no activation
        /// channel until one is set.
        /// </summary>
        public bool IsAttivazioneDaPuntoCassa { get; set; }
        public bool IsAttivazioneDaTotem { get; set; }
        public bool IsAttivazioneDaSitoWeb { get; set; }
        /// <summary>
        /// Both window ends are nullable and their order is not checked here.
        /// </summary>
        public System.DateTime? EmissioneCouponValidoDa { get; set; }
        public System.DateTime? EmissioneCouponValidoA { get; set; }
        /// <summary>
        /// All emission weekday flags default to false, so a new instance enables no emission day
        /// until at least one is set.
        /// </summary>
        public bool IsEmissioneCouponValidoLunedi { get; set; }
        public bool IsEmissioneCouponValidoMartedi { get; set; }
        public bool IsEmissioneCouponValidoMercoledi { get; set; }
        public bool IsEmissioneCouponValidoGiovedi { get; set; }
        public bool IsEmissioneCouponValidoVenerdi { get; set; }
        public bool IsEmissioneCouponValidoSabato { get; set; }
        public bool IsEmissioneCouponValidoDomenica { get; set; }
        /// <summary>
        /// Per-day emission hours as DateTime? pairs, stored independently of the weekday flags.
        /// </summary>
        public System.DateTime? EmissioneCouponValidoDaOraLunedi { get; set; }
        public System.DateTime? EmissioneCouponValidoAOraLunedi { get; set; }
        public System.DateTime? EmissioneCouponValidoDaOraMartedi { get; set; }
        public System.DateTime? EmissioneCouponValidoAOraMartedi { get; set; }
        public System.DateTime? EmissioneCouponValidoDaOraMercoledi { get; set; }
        public System.DateTime? EmissioneCouponValidoAOraMercoledi { get; set; }
        public System.DateTime? EmissioneCouponValidoDaOraGiovedi { get; set; }
        public System.DateTime? EmissioneCouponValidoAOraGiovedi { get; set; }
        public System.DateTime? EmissioneCouponValidoDaOraVenerdi { get; set; }
        public System.DateTime? EmissioneCouponValidoAOraVenerdi { get; set; }
        public System.DateTime? EmissioneCouponValidoDaOraSabato { get; set; }
        public System.DateTime? EmissioneCouponValidoAOraSabato { get; set; }
        public System.DateTime? EmissioneCouponValidoDaOraDomenica { get; set; }
        public System.DateTime? EmissioneCouponValidoAOraDomenica { get; set; }
        public bool IsStampa { get; set; }
        public TipoClienteCouponType TipoClienteCouponType { get; set; } // da enum
        public long? FidelityCampagnaId { get; set; }
        public long? FidelityIniziativaId { get; set; }
        public TipoCalcoloCouponType TipoCalcoloCouponType { get; set; } // da enum
        public ModalitaCalcoloCouponType ModalitaCalcoloCouponType { get; set; } // da enum
        public QuantitativoMinimoEmissioneCouponType QuantitativoMinimoEmissioneCouponType { get; set; } // da enum
        /// <summary>
        /// These minimums are non-nullable and default to 0.
        /// </summary>
        public decimal ImportoMinimoEmissioneConScontoConImposta { get; set; }
        public decimal QuantitativoMinimoEmissione { get; set; }
        public bool IsScontoInseritoManualmente { get; set; }
        public TipoScontoCouponType TipoScontoCouponType { get; set; } // da enum
        /// <summary>
        /// Both discount fields are nullable and may both be sent; the class does not check them
        /// against TipoScontoCouponType.
        /// </summary>
        public decimal? ScontoPercentuale { get; set; }
        public decimal? ScontoAValore { get; set; }
        public ModalitaRiscossioneCouponType ModalitaRiscossioneCouponType { get; set; } // da enum
        public bool IsCumulabileConAltriCoupon { get; set; }
        public bool IsCumulabileConAltriCouponDellaStessaRegola { get; set; }
        public bool IsRiscossioneNelNegozioDiEmissione { get; set; }
        /// <summary>
        /// The start offset defaults to 0, while the Per value is int? and may be null.
        /// </summary>
        public int NumeroGiorniValiditaCouponDopoEmissioneDa { get; set; }
        public int? NumeroGiorniValiditaCouponDopoEmissionePer { get; set; }
        /// <summary>
        /// The collection window is nullable at both ends, with no ordering check.
        /// </summary>
        public System.DateTime? RiscossioneCouponValidoDa { get; set; }
        public System.DateTime? RiscossioneCouponValidoA { get; set; }
        /// <summary>
        /// All collection weekday flags default to false on a new instance.
        /// </summary>
        public bool IsRiscossioneCouponValidoLunedi { get; set; }
        public bool IsRiscossioneCouponValidoMartedi { get; set; }
        public bool IsRiscossioneCouponValidoMercoledi { get; set; }
        public bool IsRiscossioneCouponValidoGiovedi { get; set; }
        public bool IsRiscossioneCouponValidoVenerdi { get; set; }
        public bool IsRiscossioneCouponValidoSabato { get; set; }
        public bool IsRiscossioneCouponValidoDomenica { get; set; }
        /// <summary>
        /// Per-day collection hours, independent of the collection weekday flags.
        /// </summary>
        public System.DateTime? RiscossioneCouponValidoDaOraLunedi { get; set; }
        public System.DateTime? RiscossioneCouponValidoAOraLunedi { get; set; }
        public System.DateTime? RiscossioneCouponValidoDaOraMartedi { get; set; }
        public System.DateTime? RiscossioneCouponValidoAOraMartedi { get; set; }
        public System.DateTime? RiscossioneCouponValidoDaOraMercoledi { get; set; }
        public System.DateTime? RiscossioneCouponValidoAOraMercoledi { get; set; }
        public System.DateTime? RiscossioneCouponValidoDaOraGiovedi { get; set; }
        public System.DateTime? RiscossioneCouponValidoAOraGiovedi { get; set; }
        public System.DateTime? RiscossioneCouponValidoDaOraVenerdi { get; set; }
        public System.DateTime? RiscossioneCouponValidoAOraVenerdi { get; set; }
        public System.DateTime? RiscossioneCouponValidoDaOraSabato { get; set; }
        public System.DateTime? RiscossioneCouponValidoAOraSabato { get; set; }
        public System.DateTime? RiscossioneCouponValidoDaOraDomenica { get; set; }
        public System.DateTime? RiscossioneCouponValidoAOraDomenica { get; set; }
        public QuantitativoMinimoRiscossioneCouponType QuantitativoMinimoRiscossioneCouponType { get; set; } // da enum
        /// <summary>
        /// These collection minimums default to 0 when not set.
        /// </summary>
        public decimal ImportoMinimoRiscossioneConScontoConImposta { get; set; }
        public decimal QuantitativoMinimoRiscossione { get; set; }
        /// <summary>
        /// NumeroTransazioni is a non-nullable int and reads 0 unless assigned.
        /// </summary>
        public int NumeroTransazioni { get; set; }
        public ModalitaRiscossioneScontoCouponType ModalitaRiscossioneScontoCouponType { get; set; } // da enum
        public bool IsEscludiDaRiscossioneProdottoInPromoOScontato { get; set; }
        public TipoCouponErogatoType TipoCouponErogatoType { get; set; } // da enum
        public TipoScontoSuCouponErogatoType TipoScontoSuCouponErogatoType { get; set; } // da enum
        /// <summary>
        /// Each new instance gets System.Guid.NewGuid().ToString(), a 36-character hyphenated
        /// lowercase hex string. The type must be written as System.Guid because inside this class
        /// the simple name Guid resolves to this property. Any later assignment, such as by a
        /// deserializer or mapper, replaces the generated value.
        /// </summary>
        public string Guid { get; set; } = System.Guid.NewGuid().ToString();
    }
}
