/*
 * Carries one coupon rule as a flat data object. It holds the rule's stored columns and,
 * separately, display strings that belong with its ids and enums. It inherits BaseAziendaEntityDto
 * and has no logic, so every value is whatever the code filling it assigns. Nothing here checks
 * that a description matches its id or enum, that a date window is ordered, or that a weekday flag
 * agrees with that day's hours. The stored fields form an emission block and a collection block
 * with the same per-day layout.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Coupon.CouponRegola
{
    /// <summary>
    /// DTO REGOLA COUPON
    /// </summary>
    public class CouponRegolaDto : BaseAziendaEntityDto
    {
        //TABELLE ESTERNE
        public string TipoCouponTypeDescrizione { get; set; }
        /// <summary>
        /// Each *TypeDescrizione string pairs by name with an enum in the stored block, e.g.
        /// TrasferimentoCouponTypeDescrizione with TrasferimentoCouponType. Setting the enum does
        /// not update the string, so both must be filled together.
        /// </summary>
        public string TrasferimentoCouponTypeDescrizione { get; set; }
        public string CodiceCouponTypeDescrizione { get; set; }
        public string LimiteTemporaleCouponTypeDescrizione { get; set; }
        public string TipoClienteCouponTypeDescrizione { get; set; }
        /// <summary>
        /// These pair with the nullable FidelityCampagnaId and FidelityIniziativaId. Like every
        /// string here, they stay null unless assigned.
        /// </summary>
        public string FidelityCampagnaDescrizione { get; set; }
        public string FidelityIniziativaDescrizione { get; set; }
        public string TipoCalcoloCouponTypeDescrizione { get; set; }
        public string ModalitaCalcoloCouponTypeDescrizione { get; set; }
        public string QuantitativoMinimoEmissioneCouponTypeDescrizione { get; set; }
        /// <summary>
        /// ValutaSimbolo and ValutaDescrizione describe the currency referenced by the nullable
        /// ValutaId.
        /// </summary>
        public string ValutaSimbolo { get; set; }
        public string ValutaDescrizione { get; set; }
        public string TipoScontoCouponTypeDescrizione { get; set; }
        public string ModalitaRiscossioneCouponTypeDescrizione { get; set; }
        public string QuantitativoMinimoRiscossioneCouponTypeDescrizione { get; set; }
        public string ModalitaRiscossioneScontoCouponTypeDescrizione { get; set; }
        /// <summary>
        /// ImpostaCodice, ImpostaDescrizione and ImpostaPercentuale describe the tax referenced by
        /// the nullable ImpostaId.
        /// </summary>
        public string ImpostaCodice { get; set; }
        public string ImpostaDescrizione { get; set; }
        /// <summary>
        /// ImpostaPercentuale is a non-nullable decimal, so with no tax attached it reads 0. That
        /// looks the same as a 0% rate, so check ImpostaId for null to tell them apart.
        /// </summary>
        public decimal ImpostaPercentuale { get; set; }
        public string TipoCouponErogatoTypeDescrizione { get; set; }
        public string TipoScontoSuCouponErogatoTypeDescrizione { get; set; }

        //CAMPI DB
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// ValutaId and ImpostaId are nullable, so a rule may reference neither a currency nor a
        /// tax.
        /// </summary>
        public long? ValutaId { get; set; }
        public long? ImpostaId { get; set; }
        public bool IsAttiva { get; set; }
        /// <summary>
        /// Guid is a plain string that starts as null here, whereas CouponRegolaDtoSave initializes
        /// its own Guid to a fresh value.
        /// </summary>
        public string Guid { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Enum properties are non-nullable, so an unassigned one holds the enum's zero value
        /// rather than null, and "not set" cannot be told apart from that member.
        /// </summary>
        public TipoCouponType TipoCouponType { get; set; }
        public TrasferimentoCouponType TrasferimentoCouponType { get; set; } // da enum
        public CodiceCouponType CodiceCouponType { get; set; } // da enum
        /// <summary>
        /// CodiceCoupon and PrefissoCodiceCoupon are independent strings and can both be set;
        /// nothing in the class picks one over the other.
        /// </summary>
        public string CodiceCoupon { get; set; }
        public string PrefissoCodiceCoupon { get; set; }
        /// <summary>
        /// QtaDisponibile and QtaPerCliente are nullable decimals, so null and 0 are different
        /// states: QtaPerCliente = null is not the same value as QtaPerCliente = 0.
        /// </summary>
        public decimal? QtaDisponibile { get; set; }
        public decimal? QtaPerCliente { get; set; }
        public LimiteTemporaleCouponType LimiteTemporaleCouponType { get; set; } // da enum
        /// <summary>
        /// The three activation channel flags are independent bools; any mix, including all false,
        /// can be stored.
        /// </summary>
        public bool IsAttivazioneDaPuntoCassa { get; set; }
        public bool IsAttivazioneDaTotem { get; set; }
        public bool IsAttivazioneDaSitoWeb { get; set; }
        /// <summary>
        /// Emission validity window as two nullable DateTime values. Either end may be null, and
        /// nothing requires the Da value to precede the A value.
        /// </summary>
        public System.DateTime? EmissioneCouponValidoDa { get; set; }
        public System.DateTime? EmissioneCouponValidoA { get; set; }
        /// <summary>
        /// One separate bool per weekday, Monday to Sunday, for emission. They form no bit mask, so
        /// each day is read and written on its own.
        /// </summary>
        public bool IsEmissioneCouponValidoLunedi { get; set; }
        public bool IsEmissioneCouponValidoMartedi { get; set; }
        public bool IsEmissioneCouponValidoMercoledi { get; set; }
        public bool IsEmissioneCouponValidoGiovedi { get; set; }
        public bool IsEmissioneCouponValidoVenerdi { get; set; }
        public bool IsEmissioneCouponValidoSabato { get; set; }
        public bool IsEmissioneCouponValidoDomenica { get; set; }
        /// <summary>
        /// Each weekday has a from/to pair typed DateTime?, which carries a date as well as a time.
        /// The pair is independent of that day's flag, so hours can be present for a day whose flag
        /// is false.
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
        /// These emission minimums are non-nullable and default to 0, so an unset minimum looks the
        /// same as a zero minimum.
        /// </summary>
        public decimal ImportoMinimoEmissioneConScontoConImposta { get; set; }
        public decimal QuantitativoMinimoEmissione { get; set; }
        public bool IsScontoInseritoManualmente { get; set; }
        public TipoScontoCouponType TipoScontoCouponType { get; set; } // da enum
        /// <summary>
        /// ScontoPercentuale and ScontoAValore are both nullable and can both hold values at once.
        /// The class does not check them against TipoScontoCouponType.
        /// </summary>
        public decimal? ScontoPercentuale { get; set; }
        public decimal? ScontoAValore { get; set; }
        public ModalitaRiscossioneCouponType ModalitaRiscossioneCouponType { get; set; } // da enum
        /// <summary>
        /// The two cumulability flags are separate bools, so either can be true while the other is
        /// false.
        /// </summary>
        public bool IsCumulabileConAltriCoupon { get; set; }
        public bool IsCumulabileConAltriCouponDellaStessaRegola { get; set; }
        public bool IsRiscossioneNelNegozioDiEmissione { get; set; }
        /// <summary>
        /// NumeroGiorniValiditaCouponDopoEmissioneDa is a non-nullable int that reads 0 when not
        /// set, while NumeroGiorniValiditaCouponDopoEmissionePer is int? and may be null.
        /// </summary>
        public int NumeroGiorniValiditaCouponDopoEmissioneDa { get; set; }
        public int? NumeroGiorniValiditaCouponDopoEmissionePer { get; set; }
        /// <summary>
        /// The collection window mirrors the emission window: both ends are nullable and their
        /// order is not checked.
        /// </summary>
        public System.DateTime? RiscossioneCouponValidoDa { get; set; }
        public System.DateTime? RiscossioneCouponValidoA { get; set; }
        /// <summary>
        /// Collection weekday flags, one separate bool per day as in the emission block.
        /// </summary>
        public bool IsRiscossioneCouponValidoLunedi { get; set; }
        public bool IsRiscossioneCouponValidoMartedi { get; set; }
        public bool IsRiscossioneCouponValidoMercoledi { get; set; }
        public bool IsRiscossioneCouponValidoGiovedi { get; set; }
        public bool IsRiscossioneCouponValidoVenerdi { get; set; }
        public bool IsRiscossioneCouponValidoSabato { get; set; }
        public bool IsRiscossioneCouponValidoDomenica { get; set; }
        /// <summary>
        /// Collection hours per weekday, as DateTime? from/to pairs that are independent of the day
        /// flags.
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
        /// The collection minimums, like the emission ones, default to 0 when not set.
        /// </summary>
        public decimal ImportoMinimoRiscossioneConScontoConImposta { get; set; }
        public decimal QuantitativoMinimoRiscossione { get; set; }
        public int NumeroTransazioni { get; set; }
        /// <summary>
        /// ImmagineCopertinaMiniatura and its alternative text are plain strings with no
        /// counterpart in CouponRegolaDtoSave.
        /// </summary>
        public string ImmagineCopertinaMiniatura { get; set; }        
        public string ImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
        public ModalitaRiscossioneScontoCouponType ModalitaRiscossioneScontoCouponType { get; set; } // da enum
        public bool IsEscludiDaRiscossioneProdottoInPromoOScontato { get; set; }
        /// <summary>
        /// TipoCouponErogatoType and TipoScontoSuCouponErogatoType are described by
        /// TipoCouponErogatoTypeDescrizione and TipoScontoSuCouponErogatoTypeDescrizione. Both
        /// enums hold their zero member when unassigned.
        /// </summary>
        public TipoCouponErogatoType TipoCouponErogatoType { get; set; } // da enum
        public TipoScontoSuCouponErogatoType TipoScontoSuCouponErogatoType { get; set; } // da enum
    }
}
