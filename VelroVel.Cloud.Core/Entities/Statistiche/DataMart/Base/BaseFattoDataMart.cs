/*
 * Base type for every data-mart fact row, giving each one a long Id key.
 */
namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base
{
    public class BaseFattoDataMart
    {
        public long Id { get; set; }
    }
}
