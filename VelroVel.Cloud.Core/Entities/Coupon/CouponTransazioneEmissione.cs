using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Fattura;
using VelroVel.Cloud.Core.Entities.Documenti.Preconto;
using VelroVel.Cloud.Core.Entities.Documenti.Ricevuta;
using VelroVel.Cloud.Core.Entities.Documenti.Scontrino;
using VelroVel.Cloud.Core.Entities.Documenti.ScontrinoNonFiscale;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Coupon
{
    public partial class CouponTransazioneEmissione : BaseAziendaCodiceEntity
    {
        //virtual CouponRegola
        public virtual CouponRegola CouponRegola { get; set; }
        //required
        public long CouponRegolaId { get; set; }

        //virtual Coupon
        public virtual Coupon Coupon { get; set; }
        //NOT required
        public long? CouponId { get; set; }


        //virtual CouponTransazioneEmissione
        public virtual CouponTransazioneEmissione CouponTransazioneEmissionePadre { get; set; }
        //NOT required
        public long? CouponTransazioneEmissionePadreId { get; set; }

        //NOT required
        public TipoTransazioneEmissioneCouponType TipoTransazioneEmissioneCouponType { get; set; }


        // "" NEL CASO DEL PORTATORE DI AMICIZIA COMPILATI QUI SI INTENDE:
        //IL SOGGETTO PORTATORE DI COUPON EMESSO "DI AMICI", ES. albero solo per la distribuzione (molti rami ma senza importi)
        //virtual Soggetto
        public virtual Soggetto Soggetto { get; set; }
        //NOT required
        public long? SoggettoId { get; set; }


        //virtual Soggetto
        public virtual Soggetto SoggettoAmico { get; set; }
        //NOT required
        public long? SoggettoAmicoId { get; set; }

        //required
        public bool IsSoggettoPortatoreDiAmico { get; set; }


        //NOT required
        public string Note { get; set; }

        /// <summary>
        /// One nullable link per document kind. The type of the document that issued the coupon is
        /// given by which id is filled, and none of these references is lazy-loaded.
        /// </summary>
        public Scontrino Scontrino { get; set; }
        //NOT required
        public long? ScontrinoId { get; set; }

        /// <summary>
        /// Same pattern as Scontrino: a non-virtual reference plus a nullable id.
        /// </summary>
        public Fattura Fattura { get; set; }
        //NOT required
        public long? FatturaId { get; set; }

        /// <summary>
        /// Same pattern as Scontrino: a non-virtual reference plus a nullable id.
        /// </summary>
        public Ricevuta Ricevuta { get; set; }
        //NOT required
        public long? RicevutaId { get; set; }

        /// <summary>
        /// Same pattern as Scontrino: a non-virtual reference plus a nullable id.
        /// </summary>
        public Preconto Preconto { get; set; }
        //NOT required
        public long? PrecontoId { get; set; }

        /// <summary>
        /// Same pattern as Scontrino: a non-virtual reference plus a nullable id.
        /// </summary>
        public ScontrinoNonFiscale ScontrinoNonFiscale { get; set; }
        //NOT required
        public long? ScontrinoNonFiscaleId { get; set; }



        //NOT required
        public decimal QuantitaTotaleTransazioneFiltrato { get; set; }
        //NOT required
        public decimal ImportoTotaleTransazioneFiltrato { get; set; }
        //NOT required
        public decimal ImportoScontoSulTransatoPregresso { get; set; }




        //NOT required
        public long? ValutaImportoId { get; set; }


        //json di regola
        //NOT required
        public string CouponRegolaJson { get; set; }

        //json di inputObject
        //NOT required
        public string InputObjectJson { get; set; }

    }
}
