/*
 * One emission transaction of a CouponRegola as read: the rule, an optional coupon and parent
 * transaction, the transaction type, Soggetto and amico links, optional document ids, filtered
 * quantity and amount totals, and two JSON strings. Descriptions for the type, Soggetto, entità
 * and document Magazzino sit at the top.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Coupon.CouponTransazioneEmissione
{
    public class CouponTransazioneEmissioneDto : BaseAziendaEntityDto
    {
        public string TipoTransazioneEmissioneCouponTypeDescrizione { get; set; }
        public string SoggettoDescrizione { get; set; }
        public string EntitaDescrizione { get; set; }
        public string MagazzinoDocumentoDescrizione { get; set; }
        public string Codice { get; set; }
        public long CouponRegolaId { get; set; }
        public long? CouponId { get; set; }
        /// <summary>
        /// Nullable self-reference to another emission transaction, letting transactions form a
        /// parent-child chain.
        /// </summary>
        public long? CouponTransazioneEmissionePadreId { get; set; }
        public FwkEnumeratori.TipoTransazioneEmissioneCouponType TipoTransazioneEmissioneCouponType { get; set; }
        public long? SoggettoId { get; set; }
        public long? SoggettoAmicoId { get; set; }
        public bool IsSoggettoPortatoreDiAmico { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Five separate nullable document ids; nothing here requires that only one be set.
        /// </summary>
        public long? ScontrinoId { get; set; }
        public long? FatturaId { get; set; }
        public long? RicevutaId { get; set; }
        public long? PrecontoId { get; set; }
        public long? ScontrinoNonFiscaleId { get; set; }
        public decimal QuantitaTotaleTransazioneFiltrato { get; set; }
        public decimal ImportoTotaleTransazioneFiltrato { get; set; }
        public decimal ImportoScontoSulTransatoPregresso { get; set; }
        public long? ValutaImportoId { get; set; }
        /// <summary>
        /// Raw JSON text held as plain strings; this type does not parse or validate it.
        /// </summary>
        public string CouponRegolaJson { get; set; }
        public string InputObjectJson { get; set; }
    }
}
