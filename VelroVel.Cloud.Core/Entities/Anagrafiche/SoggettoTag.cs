/*
 * A join row that tags one Soggetto with one Tag. Both keys are required longs.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class SoggettoTag : BaseAziendaCodiceEntity
    {
        public virtual Soggetto Soggetto { get; set; }
        public long SoggettoId { get; set; }

        public virtual Tag Tag { get; set; }
        public long TagId { get; set; }
    }
}
