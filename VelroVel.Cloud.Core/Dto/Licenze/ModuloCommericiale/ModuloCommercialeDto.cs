/*
 * Defines a commercial module under a required TipoSoftwareId with a free Note; the read class
 * adds the software type's description and the save class adds IsBloccato.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Licenze.ModuloCommericiale
{
    public class ModuloCommercialeDto : BaseAziendaEntityDto
    {
        public string TipoSoftwareDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string Note { get; set; }
        public long TipoSoftwareId { get; set; }
    }

    public class ModuloCommercialeDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public bool IsBloccato { get; set; }
        public long TipoSoftwareId { get; set; }
        public string Note { get; set; }
    }
}
