/*
 * Lists user strings for one CodiceModuloCommerciale. The list stays null until it is assigned.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware
{
    public class FieldBUtentiLicenza
    {
        public string CodiceModuloCommerciale { get; set; }
        public ICollection<string> Utenti { get; set; }
    }
}
