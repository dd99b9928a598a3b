/*
 * Optional UmDaId and UmAId alongside non-nullable ArticoloId and AziendaId, which read 0 when
 * unset.
 */
namespace VelroVel.Cloud.Core.Object
{
    public class UnitaMisuraDaConvertireInUmMagazzinoNeiDocumentiObject
    {
        public long? UmDaId { get; set; }
        public long? UmAId { get; set; }
        public long ArticoloId { get; set; }
        public long AziendaId { get; set; }
    }
}
