/*
 * Describes one detail row of a licence, tied by a required LicenzaId, with code, description and
 * three optional values: a user count, an expiry date and a LicenzaType.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Licenze.LicenzaDettaglio
{
    public class LicenzaDettaglioDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long LicenzaId { get; set; }
        /// <summary>
        /// NumeroUtenti, Scadenza and LicenzaType are all nullable, so a detail may leave any of
        /// them unset.
        /// </summary>
        public int? NumeroUtenti { get; set; }
        public DateTime? Scadenza { get; set; }
        public LicenzaType? LicenzaType { get; set; }
    }

    public class LicenzaDettaglioDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long LicenzaId { get; set; }
        public int? NumeroUtenti { get; set; }
        public DateTime? Scadenza { get; set; }
        public LicenzaType? LicenzaType { get; set; }
    }
}
