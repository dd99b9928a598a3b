using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Abilitazione;

namespace VelroVel.Cloud.Core.Entities.Coupon
{
    public partial class CouponTransazioneRiscossione : BaseAziendaCodiceEntity
    {
        //virtual Coupon
        public virtual Coupon Coupon { get; set; }
        //required
        public long CouponId { get; set; }

        //virtual Soggetto
        // case 1) stessa riga per: coupon nominativo (anche non portatore di ".. coupon")
        //                          e coupon non nominativo (anche non portatore di ".. coupon")
        //                          valorizzare il campo.
        // case 2) riga con: coupon in amicizia, il soggetto è il soggetto residente (possessore) di tipo "%%% coupon"
        public virtual Soggetto Soggetto { get; set; }
        //NOT required
        public long? SoggettoId { get; set; }




        //NOT required
        public decimal? ImportoTransazione { get; set; }

        /// <summary>
        /// Not virtual, unlike most navigations here, so it is not lazy-loaded. Only
        /// ValutaImportoTransazioneId is reliable unless the reference is included in the query.
        /// </summary>
        public Valuta ValutaImportoTransazione { get; set; }
        //NOT required
        public long? ValutaImportoTransazioneId { get; set; }



        //NOT required
        public string Note { get; set; }

        /// <summary>
        /// Not virtual either. EntitaId, DocumentoId and ChiaveRaccordoDocumento identify the
        /// source document generically instead of through typed foreign keys. The ids are nullable
        /// despite the "required" notes.
        /// </summary>
        public Entita Entita { get; set; }
        //required
        public long? EntitaId { get; set; }
        //required
        public long? DocumentoId { get; set; }
        //NOT required
        public string ChiaveRaccordoDocumento { get; set; }



        /// <summary>
        /// Not virtual, so it is null after a plain load unless it is explicitly included.
        /// </summary>
        public Magazzino MagazzinoDocumento { get; set; }
        //NOT required
        public long? MagazzinoDocumentoId { get; set; }

    }
}
