/*
 * Plain data holder with two required long ids and one optional ArticoloId; it has no behavior.
 */
namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
    public class ConversioniInseriteObject
    {
        public long UnitaMisuraDaId { get; set; }
        public long UnitaMisuraAId { get; set; }
        public long? ArticoloId { get; set; }
    }
}
