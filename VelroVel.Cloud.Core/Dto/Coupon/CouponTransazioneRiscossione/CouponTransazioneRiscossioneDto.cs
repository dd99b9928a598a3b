/*
 * One redemption transaction of a Coupon as read: the non-nullable CouponId, an optional Soggetto,
 * an amount with its Valuta, entità and document ids, a ChiaveRaccordoDocumento string and the
 * document Magazzino, plus display strings such as CouponCodice and the Valuta symbol.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Coupon.CouponTransazioneRiscossione
{
    public class CouponTransazioneRiscossioneDto : BaseAziendaEntityDto
    {
        public string CouponCodice { get; set; }
        public string SoggettoDescrizione { get; set; }
        public string ValutaImportoTransazioneSimbolo { get; set; }
        public string EntitaDescrizione { get; set; }
        public string MagazzinoDocumentoDescrizione { get; set; }
        public string Codice { get; set; }
        public long CouponId { get; set; }
        public long? SoggettoId { get; set; }
        /// <summary>
        /// ImportoTransazione is nullable, unlike the emission totals, so a redemption can carry no
        /// amount at all.
        /// </summary>
        public decimal? ImportoTransazione { get; set; }
        public long? ValutaImportoTransazioneId { get; set; }
        public string Note { get; set; }
        public long? EntitaId { get; set; }
        public long? DocumentoId { get; set; }
        public string ChiaveRaccordoDocumento { get; set; }
        public long? MagazzinoDocumentoId { get; set; }
    }
}
