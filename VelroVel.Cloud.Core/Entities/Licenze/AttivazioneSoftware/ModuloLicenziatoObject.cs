/*
 * Describes one licensed commercial module: its code and description, its expiry, and its nature
 * with that nature's description. It also carries an expiring flag, a day count, and the menus,
 * statistics, grids and selectors it lists.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware
{
    public class ModuloLicenziatoObject
    {
        /// <summary>
        /// All four component lists start empty, so builders can Add to them directly.
        /// </summary>
        public ModuloLicenziatoObject()
        {
            Menus = new List<ComponenteLicenziatoObject>();
            Statistiche = new List<ComponenteLicenziatoObject>();
            Griglie = new List<ComponenteLicenziatoObject>();
            Selectors = new List<ComponenteLicenziatoObject>();
        }

        public string ModuloCommercialeCodice { get; set; }
        public string ModuloCommercialeDescrizione { get; set; }
        public DateTime? Scadenza { get; set; }
        public LicenzaNaturaType? Natura { get; set; }
        public string LicenzaNaturaTypeDescrizione { get; set; }
        /// <summary>
        /// IsInScadenza and GiorniAllaScadenza are plain stored values, not computed from Scadenza
        /// here, so whoever fills Scadenza must set them as well.
        /// </summary>
        public bool IsInScadenza { get; set; }
        public int GiorniAllaScadenza { get; set; }

        public ICollection<ComponenteLicenziatoObject> Menus { get; set; }
        public ICollection<ComponenteLicenziatoObject> Statistiche { get; set; }
        public ICollection<ComponenteLicenziatoObject> Griglie { get; set; }
        public ICollection<ComponenteLicenziatoObject> Selectors { get; set; }
    }
}
