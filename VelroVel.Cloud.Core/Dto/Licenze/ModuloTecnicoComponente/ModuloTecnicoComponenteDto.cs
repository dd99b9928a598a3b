/*
 * Links a technical module to a component through two required ids, with an optional EntitaId. The
 * read class adds descriptions of the module, entity and component; the save class adds IsBloccato
 * on a code-only base.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Licenze.ModuloTecnicoComponente
{
    public class ModuloTecnicoComponenteDto : BaseAziendaEntityDto
    {
        public string ModuloTecnicoDescrizione { get; set; }
        public string EntitaDescrizione { get; set; }
        public string ComponenteDescrizione { get; set; }
        public string Codice { get; set; }
        public long ModuloTecnicoId { get; set; }
        /// <summary>
        /// Nullable, unlike the two long ids, so a link may have no entity.
        /// </summary>
        public long? EntitaId { get; set; }
        public long ComponenteId { get; set; }
    }

    public class ModuloTecnicoComponenteDtoSave : BaseCodiceDtoSave
    {
        public long ModuloTecnicoId { get; set; }
        public long? EntitaId { get; set; }
        public long ComponenteId { get; set; }
        public bool IsBloccato { get; set; }
    }
}
