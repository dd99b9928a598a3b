/*
 * Holds one licence line for a CodiceModuloCommerciale. It carries an optional user count, an
 * expiry date, a LicenzaType and a LicenzaNaturaType, plus a reference string and notes.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware
{
    public class FieldADettaglioLicenza
    {
        public string CodiceModuloCommerciale { get; set; }
        public int? NumeroUtenti { get; set; }
        public DateTime? Scadenza { get; set; }
        public LicenzaType? Tipo { get; set; }
        public LicenzaNaturaType? Natura { get; set; }
        public string RiferimentoOdoo { get; set; }
        public string Note { get; set; }
    }
}
