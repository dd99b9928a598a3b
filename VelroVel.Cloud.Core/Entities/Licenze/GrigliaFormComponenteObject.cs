/*
 * Bundles a list of form-field option rows with a reset descriptor; the list starts empty while
 * the descriptor stays null until assigned.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class GrigliaFormComponenteObject
    {
        public GrigliaFormComponenteObject()
        {
            GriglieFormComponenti = new List<GrigliaFormComponente>();

        }
        public GrigliaFormComponenteResetObject GrigliaFormComponenteResetObject { get; set; }


        public System.Collections.Generic.ICollection<GrigliaFormComponente> GriglieFormComponenti { get;set; }
    }
}
