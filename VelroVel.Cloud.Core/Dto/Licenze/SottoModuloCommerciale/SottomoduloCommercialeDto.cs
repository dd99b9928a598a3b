/*
 * Defines a commercial submodule under a required ModuloCommercialeId; the read class adds that
 * parent's description and the save class adds IsBloccato over a code-and-description base.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Licenze.SottoModuloCommerciale
{
    public class SottomoduloCommercialeDto : BaseAziendaEntityDto
    {
        public string ModuloCommercialeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long ModuloCommercialeId { get; set; }
    }

    public class SottomoduloCommercialeDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public bool IsBloccato { get; set; }
        public long ModuloCommercialeId { get; set; }
    }
}
