/*
 * Base type for every data-mart dimension row, giving each one a long Id key.
 */
namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base
{
    public class BaseDimensioneDataMart
    {
        public long Id { get; set; }
    }
}
