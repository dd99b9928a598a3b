/*
 * Wraps a collection of FieldADettaglioLicenza entries, which stays null until it is assigned.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware
{
    public class FieldA
    {
        public ICollection<FieldADettaglioLicenza> DettaglioLicenza { get; set; }
    }
}
