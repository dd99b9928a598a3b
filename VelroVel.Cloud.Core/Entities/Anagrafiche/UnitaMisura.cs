/*
 * Entity UnitaMisura with a required UnitaMisuraTipo and a Simbolo. It also has two
 * UnitaMisuraConversione collections, which the constructor starts as empty HashSets.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class UnitaMisura : BaseAziendaAnagraficaEntity
    {
        public UnitaMisura()
        {
            UnitaMisuraConversioniDa = new HashSet<UnitaMisuraConversione>();
            UnitaMisuraConversioniA = new HashSet<UnitaMisuraConversione>();
        }

        public virtual UnitaMisuraTipo UnitaMisuraTipo { get; set; }
        public long UnitaMisuraTipoId { get; set; }

        public string Simbolo { get; set; }

        /// <summary>
        /// Both collections point at the same entity type, so the ForeignKey attributes name the
        /// column each one uses: Da through UnitaMisuraDaId and A through UnitaMisuraAId. Without
        /// them EF could not tell the two relationships apart.
        /// </summary>
        [ForeignKey("UnitaMisuraDaId")]
        public virtual ICollection<UnitaMisuraConversione> UnitaMisuraConversioniDa { get; set; }

        [ForeignKey("UnitaMisuraAId")]
        public virtual ICollection<UnitaMisuraConversione> UnitaMisuraConversioniA { get; set; }
    }
}
