using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System;
using System.Collections.Generic;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Coupon
{
    public partial class Coupon : BaseAziendaCodiceEntity
    {
        /// <summary>
        /// Both transaction collections start empty, never null, so new coupons can be iterated or
        /// added to before Entity Framework loads anything.
        /// </summary>
        public Coupon()
        {
            // Redemptions point back through their required CouponId, so every row in this list
            // belongs to exactly one coupon.
            CouponTransazioniRiscossioni = new List<CouponTransazioneRiscossione>();
            // Emissions only link back through a nullable CouponId, so an emission may exist
            // before, or without, any coupon row.
            CouponTransazioniEmissioni = new List<CouponTransazioneEmissione>();

        }


        //virtual CouponRegola
        public virtual CouponRegola CouponRegola { get; set; }
        //required
        public long CouponRegolaId { get; set; }

        //required
        public StatoCouponType StatoCouponType { get; set; }

        //NOT required
        public DateTime? DataRiscossione { get; set; }


        // gestione tracciamento nome cliente collegato al coupon (se identificato da casse, sito ecc. EX. id_anagr della srg_gs_coupon_t)
        //virtual Soggetto
        public virtual Soggetto SoggettoNominativo { get; set; }
        //NOT required
        public long? SoggettoNominativoId { get; set; }



        //required
        public TipoScontoCouponType TipoScontoCouponType { get; set; }

        //NOT required
        public decimal? ScontoPercentuale { get; set; }

        //NOT required
        public decimal? ScontoAValore { get; set; }

        /// <summary>
        /// QUI SI INSERISCE IL VALORE DI DEFAULT GENERATO DAL SISTEMA SECONDO LE REGOLE DEL COUPON, emesso al cliente al momento dell'emissione (dalla futura emissione da interfaccia di coupon non ancora sviluppata)
        /// potrà quindi essere variato con i valori inseriti direttamente nel campo sopra ScontoAValore
        /// se isScontoInseritoManualmente su Regola, questo campo è == ScontoAValore
        /// Anche da Frontoffice il cassiere potrà variare lo sconto emesso manualmente.
        /// </summary>
        public decimal? ScontoAValoreOriginale { get; set; }


        //NOT required
        public decimal? ScontoAValorePercentualeSuImportoTransatoPregresso { get; set; }

        /// <summary>
        /// QUI SI INSERISCE IL VALORE DI DEFAULT GENERATO DAL SISTEMA SECONDO LE REGOLE DEL COUPON, emesso al cliente al momento dell'emissione (dalla futura emissione da interfaccia di coupon non ancora sviluppata)
        /// potrà quindi essere variato con i valori inseriti direttamente nel campo sopra ScontoAValorePercentualeSuImportoTransatoPregresso
        /// se isScontoInseritoManualmente su Regola, questo campo è == ScontoAValorePercentualeSuImportoTransatoPregresso
        /// Anche da Frontoffice il cassiere potrà variare lo sconto emesso manualmente.
        /// </summary>
        public decimal? ScontoAValorePercentualeSuImportoTransatoPregressoOriginale { get; set; }



        //virtual Valuta
        public virtual Valuta Valuta { get; set; }
        //NOT required
        public long? ValutaId { get; set; }

        //virtual Magazzino
        public virtual Magazzino MagazzinoEmissione { get; set; }
        //NOT required
        public long? MagazzinoEmissioneId { get; set; }


        //virtual Soggetto
        public virtual Soggetto SoggettoAmico { get; set; }
        //NOT required
        public long? SoggettoAmicoId { get; set; }


        /// <summary>
        /// Virtual, so Entity Framework can lazy-load it. Replacing the list drops the empty list
        /// set by the constructor.
        /// </summary>
        public virtual ICollection<CouponTransazioneRiscossione> CouponTransazioniRiscossioni { get; set; }
        public virtual ICollection<CouponTransazioneEmissione> CouponTransazioniEmissioni { get; set; }

    }
}
