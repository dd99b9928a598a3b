/*
 * Write-side shape of ArticoloRetailDto: the same ArticoloId, measure/unit pairs, season ids and
 * pack count on BaseEntityDtoSave, minus the three display strings.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRetail{
	public class ArticoloRetailDtoSave : BaseEntityDtoSave
    {
      
    
        /// <summary>
        /// ArticoloId is the only non-nullable field here, so it reads as 0 when omitted while
        /// every other field reads as null.
        /// </summary>
        public long ArticoloId { get; set; }

        public decimal? PesoNettoArticolo { get; set; }

        public long? UnitaMisuraPesoNettoArticoloId { get; set; }

        public decimal? PesoLordoArticolo { get; set; }

        public long? UnitaMisuraPesoLordoArticoloId { get; set; }

        public decimal? TaraArticolo { get; set; }

        public long? UnitaMisuraTaraArticoloId { get; set; }

        public decimal? VolumeArticolo { get; set; }

        public long? UnitaMisuraVolumeArticoloId { get; set; }

        public decimal? AltezzaArticolo { get; set; }

        public long? UnitaMisuraAltezzaArticoloId { get; set; }

        public decimal? LarghezzaArticolo { get; set; }

        public long? UnitaMisuraLarghezzaArticoloId { get; set; }

        public decimal? ProfonditaArticolo { get; set; }

        public long? UnitaMisuraProfonditaArticoloId { get; set; }

        public long? StagionePeriodoId { get; set; }

        public long? StagioneAnnoId { get; set; }

        /// <summary>
        /// NumeroConfezioni is a decimal, so a value such as 1.5 is representable; its unit travels
        /// separately in UnitaMisuraNumeroConfezioniId.
        /// </summary>
        public decimal? NumeroConfezioni { get; set; }
       
        public long? UnitaMisuraNumeroConfezioniId { get; set; }

	}
}
