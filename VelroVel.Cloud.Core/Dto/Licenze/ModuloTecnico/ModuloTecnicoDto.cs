/*
 * Defines a technical module under a required SottomoduloCommercialeId; the read class adds that
 * parent's description and the save class adds IsBloccato over a code-and-description base.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Licenze.ModuloTecnico
{
    public class ModuloTecnicoDto : BaseAziendaEntityDto
    {
        public string SottomoduloCommercialeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long SottomoduloCommercialeId { get; set; }
    }

    public class ModuloTecnicoDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public bool IsBloccato { get; set; }
        public long SottomoduloCommercialeId { get; set; }
    }
}
