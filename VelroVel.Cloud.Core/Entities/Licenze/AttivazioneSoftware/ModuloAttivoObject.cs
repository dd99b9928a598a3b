/*
 * Describes one active module for an optional AziendaId: its module code, an IsScaduto flag and
 * the optional expiry, type and nature. IsScaduto is stored, not computed from Scadenza here.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware
{
    public class ModuloAttivoObject
    {
        public long? AziendaId { get; set; }
        public string ModuloCommerciale { get; set; }
        public bool IsScaduto { get; set; }
        public DateTime? Scadenza { get; set; }
        public LicenzaType? Tipo { get; set; }
        public LicenzaNaturaType? Natura { get; set; }
    }
}
