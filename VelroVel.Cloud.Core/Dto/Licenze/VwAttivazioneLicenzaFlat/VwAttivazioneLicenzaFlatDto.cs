/*
 * Presents activation and licence data as one flat read row: company and commercial module
 * descriptions and code, nature with its description, expiry, header and row notes and the
 * activation's licence code. The save class declares no members of its own, so only what its base
 * holds can be sent.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Licenze.VwAttivazioneLicenzaFlat
{
    public class VwAttivazioneLicenzaFlatDto : BaseAziendaEntityDto
    {
        public string NaturaDescrizione { get; set; }
        public long? AttivazioneSoftwareId { get; set; }
        public string ModuloCommercialeDescrizione { get; set; }
        public string AziendaDescrizione { get; set; }
        public string CodiceModuloCommerciale { get; set; }
        /// <summary>
        /// Natura is non-nullable while Scadenza and AttivazioneSoftwareId are nullable, so a row
        /// can lack an expiry or an activation id.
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

    public class VwAttivazioneLicenzaFlatDtoSave : BaseEntityDtoSave
    {
    }
}
