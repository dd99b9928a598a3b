/*
 * Optional PesoNettoArticolo and VolumeArticolo amounts, each beside its own optional UnitaMisura
 * id.
 */
namespace VelroVel.Cloud.Core.Object
{
    public class TotaleVolumePesoNettoObject
    {
        public decimal? PesoNettoArticolo { get; set; }
        public long? UnitaMisuraPesoNettoArticoloId { get; set; }
        public decimal? VolumeArticolo { get; set; }
        public long? UnitaMisuraVolumeArticoloId { get; set; }
    }
}
