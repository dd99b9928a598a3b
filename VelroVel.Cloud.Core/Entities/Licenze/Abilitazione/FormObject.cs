/*
 * Groups the field descriptions of one form under a GrigliaId and an optional ComponenteId. The
 * field list starts empty.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze.Abilitazione
{
    public class FormObject
    {
        public FormObject()
        {
            FormColonnaObjects = new List<FormColonnaObject>();
        }

        public long GrigliaId { get; set; }
        public long? ComponenteId { get; set; }

        public ICollection<FormColonnaObject> FormColonnaObjects { get; set; }
    }
}
