/*
 * Holds per-component option data for a grid column: its own grid and form JSON, visibility flags
 * and a hidden-column flag, tied to a required Componente.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.DatoUlteriore;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class GrigliaColonnaComponente : BaseAziendaOpzioneEntity
    {
        public GrigliaColonnaComponente()
        {
        }


        public bool IsFormColumn { get; set; }
        public bool IsGridColumn { get; set; }

        public string JsonForForm { get; set; }
        public string JsonForGrid { get; set; }
        public bool IsColonnaNascosta { get; set; }


        public virtual GrigliaColonna GrigliaColonna { get; set; }
        /// <summary>
        /// Both this key and DatoUlterioreId are nullable, so a row may refer to a column, an extra
        /// data item, or neither.
        /// </summary>
        public long? GrigliaColonnaId { get; set; }

        public virtual DatoUlteriore.DatoUlteriore DatoUlteriore { get; set; }
        public long? DatoUlterioreId { get; set; }


        public virtual Componente Componente { get; set; }
        public long ComponenteId { get; set; }
    }




}
