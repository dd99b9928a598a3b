/*
 * Two generic shapes for hierarchical BaseEntity data. RecursiveObject is a flat node that points
 * to another node through ParentId. EntityTreeObject is a nested node that holds its children in
 * Entities, along with a Livello and two flags.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class RecursiveObject<T>
        where T : BaseEntity
    {
        public long Id { get; set; }
        public long? ParentId { get; set; }
        public T Entity { get; set; }
    }

    public class EntityTreeObject<T>
        where T : BaseEntity
    {
        public EntityTreeObject()
        {
            // Children start as an empty list, so a leaf has zero entries rather than null.
            Entities = new List<EntityTreeObject<T>>();
        }
        public int Livello { get; set; }
        public T Entity { get; set; }

        public bool IsSelezionabile { get; set; }
        public bool IsEvidenzia { get; set; }

        /// <summary>
        /// Declared virtual, so a subclass can override the child list.
        /// </summary>
        public virtual List<EntityTreeObject<T>> Entities { get; set; }
    }
}
