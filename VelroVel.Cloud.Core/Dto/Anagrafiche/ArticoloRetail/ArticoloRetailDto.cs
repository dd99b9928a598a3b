/*
 * Describes retail attributes of one ArticoloId: eight nullable measure/unit pairs (the seven
 * Articolo measures plus NumeroConfezioni), two optional season ids and three display strings.
 * Each decimal has its own nullable unit id beside it, so a figure and its unit can be set or
 * cleared independently of each other and of the other pairs.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRetail
{
    public class ArticoloRetailDto : BaseAziendaEntityDto
    {

        /// <summary>
        /// These three Descrizione strings have no counterpart in ArticoloRetailDtoSave, so values
        /// placed here do not travel in a save payload.
        /// </summary>
        public string StagionePeriodoDescrizione { get; set; }

        public string StagioneAnnoDescrizione { get; set; }

        public string UnitaMisuraNumeroConfezioniDescrizione { get; set; }

        public long ArticoloId { get; set; }

        /// <summary>
        /// Example: PesoNettoArticolo = 2.5 with UnitaMisuraPesoNettoArticoloId pointing at a unit
        /// record; the decimal alone carries no unit, and null means no figure rather than zero.
        /// </summary>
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

        public decimal? NumeroConfezioni { get; set; }

        public long? UnitaMisuraNumeroConfezioniId { get; set; }
    }
}
