/*
 * Wraps a collection of FieldBUtentiLicenza entries, which stays null until it is assigned.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware
{
    public class FieldB
    {
        public ICollection<FieldBUtentiLicenza> UtentiLicenza { get; set; }
    }
}
