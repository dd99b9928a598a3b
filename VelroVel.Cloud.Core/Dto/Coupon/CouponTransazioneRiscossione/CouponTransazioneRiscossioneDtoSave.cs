/*
 * Save input for a coupon redemption transaction with the same fields as
 * CouponTransazioneRiscossioneDto minus its display strings; only CouponId is non-nullable, the
 * rest are nullable values or strings.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Coupon.CouponTransazioneRiscossione
{
    public class CouponTransazioneRiscossioneDtoSave : BaseCodiceDtoSave
    {
        public long CouponId { get; set; }
        public long? SoggettoId { get; set; }
        public decimal? ImportoTransazione { get; set; }
        public long? ValutaImportoTransazioneId { get; set; }
        public string Note { get; set; }
        public long? EntitaId { get; set; }
        public long? DocumentoId { get; set; }
        public string ChiaveRaccordoDocumento { get; set; }
        public long? MagazzinoDocumentoId { get; set; }
    }
}
