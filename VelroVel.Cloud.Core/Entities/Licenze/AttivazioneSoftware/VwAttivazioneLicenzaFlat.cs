/*
 * Flattens a licence activation and one of its module lines into a single company-scoped row. The
 * header's licence code, A, B and notes sit next to the line's module code, nature, expiry,
 * reference and notes, along with module and company descriptions.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware
{
    public class VwAttivazioneLicenzaFlat : BaseAziendaEntity
    {
        public long? AttivazioneSoftwareId { get; set; }
        public string ModuloCommercialeDescrizione { get; set; }
        public string AziendaDescrizione { get; set; }
        public string CodiceModuloCommerciale { get; set; }
        /// <summary>
        /// Natura is non-nullable here, unlike in FieldADettaglioLicenza and ModuloAttivoObject.
        /// </summary>
        public LicenzaNaturaType Natura { get; set; }
        public DateTime? Scadenza { get; set; }
        public string RiferimentoOdoo { get; set; }
        public string NoteRiga { get; set; }
        public string NoteTestata { get; set; }
        public string AttivazioneSoftwareCodiceLicenza { get; set; }
        public string A { get; set; }
        public string B { get; set; }
    }
}
