/*
 * Describes an entity that points at a statistic, a menu or a grid through three nullable keys,
 * and exposes a computed label naming which one is set. The label is marked NotMapped, so it is
 * worked out on each read and never stored.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Statistiche;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class Componente : BaseAziendaAnagraficaEntity
    {
        [NotMapped]
        public string TipologiaComponente
        {
            get
            {
                // The checks run in a fixed order: Menu, then Statistica, then Griglia. If several
                // keys are set, the first match wins, and with none set the label is an empty
                // string.
                if (MenuId.HasValue)
                    return "Menu";
                else if (StatisticaId.HasValue)
                    return "Statistica";
                else if (GrigliaId.HasValue)
                    return "Griglia";
                else
                    return "";

            }
        }


        public virtual Statistica Statistica { get; set; }
        public long? StatisticaId { get; set; }

        public virtual Menu Menu { get; set; }
        public long? MenuId { get; set; }

        public virtual Griglia Griglia { get; set; }
        public long? GrigliaId { get; set; }

        public string Selector { get; set; }
    }
}
