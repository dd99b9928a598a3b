/*
 * Pairs a reflected PropertyInfo with its grid column settings and an optional Ordine position.
 */
using VelroVel.Cloud.Core.Entities.Licenze.Abilitazione;
using System.Reflection;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class ExportGridColumnObject
    {
        public int? Ordine { get; set; }
        public PropertyInfo PropertyInfo { get; set; }
        public GrigliaColonnaObject GrigliaColonnaObject { get; set; }
    }
}
