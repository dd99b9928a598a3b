/*
 * Link row that places a Query inside a Statistica. Both keys are required, Ordinamento sets its
 * order and TitoloGruppo gives its group label.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Statistiche.Query;

namespace VelroVel.Cloud.Core.Entities.Statistiche
{
    public class StatisticaQuery : BaseAziendaCodiceEntity
    {
        public virtual Statistica Statistica { get; set; }
        public long StatisticaId { get; set; }
        /// <summary>
        /// Written as Query.Query because Query is also the name of the imported namespace.
        /// </summary>
        public virtual Query.Query Query { get; set; }
        public long QueryId { get; set; }
        public int Ordinamento { get; set; }
        public string TitoloGruppo { get; set; }
    }
}
