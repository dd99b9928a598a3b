/*
 * Defines a software type by code, description and a SoftwareType enum; the read class adds a
 * description of that enum value and the save class adds IsBloccato.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Licenze.TipoSoftware
{
    public class TipoSoftwareDto : BaseAziendaEntityDto
    {
        public string SoftwareTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// Written as FwkEnumeratori.SoftwareType because this file has no using static for that
        /// class.
        /// </summary>
        public FwkEnumeratori.SoftwareType SoftwareType { get; set; }
    }

    public class TipoSoftwareDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public bool IsBloccato { get; set; }
        public FwkEnumeratori.SoftwareType SoftwareType { get; set; }
    }
}
