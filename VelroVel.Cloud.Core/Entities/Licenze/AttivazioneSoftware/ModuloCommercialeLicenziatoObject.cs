/*
 * Collects the licensed module codes as strings alongside the detailed ModuloAttivoObject entries.
 * Both lists start empty, and nothing in this class keeps them in step.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware
{
    public class ModuloCommercialeLicenziatoObject
    {
        public ModuloCommercialeLicenziatoObject()
        {
            CodiciModuliCommercialiLicenziati = new List<string>();
            ModuliAttiviObjects = new List<ModuloAttivoObject>();
        }

        public List<string> CodiciModuliCommercialiLicenziati { get; set; }
        public List<ModuloAttivoObject> ModuliAttiviObjects { get; set; }
    }
}
