/*
 * Bundles, for one Uri, an IsEntitaDistribuita flag with the grid and form definitions that go
 * with it. Both lists start empty.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze.Abilitazione
{
    public class AbilitazioneObject
    {
        public AbilitazioneObject()
        {
            GrigliaObjects = new List<GrigliaObject>();
            FormObjects = new List<FormObject>();
        }

        public string Uri { get; set; }
        public bool IsEntitaDistribuita { get; set; }
        public ICollection<GrigliaObject> GrigliaObjects { get; set; }
        public ICollection<FormObject> FormObjects { get; set; }
    }
}
