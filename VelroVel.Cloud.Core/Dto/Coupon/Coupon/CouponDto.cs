/*
 * A Coupon as read, combining the coupon's own fields with data from its rule. Beside Codice,
 * StatoCouponType, discount values, Valuta, emission Magazzino and Soggetto links, it repeats many
 * rule fields under a CouponRegola prefix and includes the rule's promoted rows as a list. Most
 * enum fields come with a matching Descrizione string. ScontoAValore and
 * ScontoAValorePercentualeSuImportoTransatoPregresso each have an Originale twin.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Dto.Coupon.CouponRegolaRigaPromozionata;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Coupon.Coupon
{
    public class CouponDto : BaseAziendaEntityDto
    {
        public string SoggettoNominativoDescrizione { get; set; }
        public string StatoCouponTypeDescrizione { get; set; }
        public string ValutaDescrizione { get; set; }
        public string ValutaSimbolo { get; set; }
        public string TipoScontoCouponTypeDescrizione { get; set; }
        public string MagazzinoEmissioneDescrizione { get; set; }

        /// <summary>
        /// Same external identifier name as ExternalCustomerIdentifierDordator on SoggettoDtoSave,
        /// taken from the coupon's customer.
        /// </summary>
        public string SoggettoNominativoExternalCustomerIdentifierDordator { get; set; }

        /// <summary>
        /// From here down to the list, CouponRegola-prefixed fields describe the coupon's rule;
        /// CouponRegolaId further down links coupon and rule.
        /// </summary>
        public string CouponRegolaGuid { get; set; }
        public string CouponRegolaNote { get; set; }
        public string CouponRegolaDescrizione { get; set; }
        /// <summary>
        /// Riscossione dates here and Emissione dates below form two separate windows, each bound
        /// nullable.
        /// </summary>
        public DateTime? CouponRegolaRiscossioneCouponValidoDa { get; set; }
        public DateTime? CouponRegolaRiscossioneCouponValidoA { get; set; }
        public string CouponRegolaImpostaCodice { get; set; }
        public decimal CouponRegolaImpostaPercentuale { get; set; }
        public FwkEnumeratori.CodiceCouponType CouponRegolaCodiceCouponType { get; set; }
        public string CouponRegolaCodiceCouponTypeDescrizione { get; set; }
        public string CouponRegolaCodiceCoupon { get; set; }
        public bool CouponRegolaIsCumulabileConAltriCoupon { get; set; }
        public DateTime? CouponRegolaEmissioneCouponValidoDa { get; set; }
        public DateTime? CouponRegolaEmissioneCouponValidoA { get; set; }
        /// <summary>
        /// Nullable int day count, so a missing value stays distinct from 0.
        /// </summary>
        public int? CouponRegolaNumeroGiorniValiditaCouponDopoEmissionePer { get; set; }
        public decimal CouponRegolaImportoMinimoEmissioneConScontoConImposta { get; set; }
        public decimal CouponRegolaImportoMinimoRiscossioneConScontoConImposta { get; set; }
        /// <summary>
        /// The rule's discount: percentuale and valore are both nullable, so either, both or
        /// neither can be set.
        /// </summary>
        public decimal? CouponRegolaScontoPercentuale { get; set; }
        public decimal? CouponRegolaScontoAValore { get; set; }
        public FwkEnumeratori.TipoCouponType CouponRegolaTipoCouponType { get; set; }
        public string CouponRegolaTipoCouponTypeDescrizione { get; set; }
        /// <summary>
        /// Not initialised here, so the list is null until something assigns it.
        /// </summary>
        public List<CouponRegolaRigaPromozionataDto> CouponRegoleRighePromozionate { get; set; }

        /// <summary>
        /// These enums default to their zero value if never set; each has a Descrizione string
        /// beside it.
        /// </summary>
        public FwkEnumeratori.TipoCouponErogatoType TipoCouponErogatoType { get; set; }
        public FwkEnumeratori.TipoScontoSuCouponErogatoType TipoScontoSuCouponErogatoType { get; set; }
        public string TipoCouponErogatoTypeDescrizione { get; set; }
        public string TipoScontoSuCouponErogatoTypeDescrizione { get; set; }

        public string Codice { get; set; }
        public long CouponRegolaId { get; set; }
        public FwkEnumeratori.StatoCouponType StatoCouponType { get; set; }
        public DateTime? DataRiscossione { get; set; }
        public long? SoggettoNominativoId { get; set; }
        public FwkEnumeratori.TipoScontoCouponType TipoScontoCouponType { get; set; }
        /// <summary>
        /// The coupon's own discount values, kept apart from the CouponRegola ones above and all
        /// nullable.
        /// </summary>
        public decimal? ScontoPercentuale { get; set; }
        public decimal? ScontoAValore { get; set; }
        public decimal? ScontoAValorePercentualeSuImportoTransatoPregresso { get; set; }
        /// <summary>
        /// Originale twins of ScontoAValore and its percentage, held as separate nullable fields.
        /// </summary>
        public decimal? ScontoAValoreOriginale { get; set; }
        public decimal? ScontoAValorePercentualeSuImportoTransatoPregressoOriginale { get; set; }
        public long? ValutaId { get; set; }
        public long? MagazzinoEmissioneId { get; set; }
        /// <summary>
        /// Nullable link to a second Soggetto, apart from SoggettoNominativoId.
        /// </summary>
        public long? SoggettoAmicoId { get; set; }
    }
}
