/*
 * Defines a grid by code, description, an optional EntitaId and a JsonForGrid string. The read
 * class adds the entity's description and Uri; the save class adds IsBloccato.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Licenze.Griglia
{
    public class GrigliaDto : BaseAziendaEntityDto
    {
        public string EntitaDescrizione { get; set; }
        public string EntitaUri { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string JsonForGrid { get; set; }
        public long? EntitaId { get; set; }
        /// <summary>
        /// A plain bool, so it is false on a new instance unless set.
        /// </summary>
        public bool IsAbilitaProgettaForm { get; set; }
    }

    public class GrigliaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public string JsonForGrid { get; set; }
        public bool IsBloccato { get; set; }
        public long? EntitaId { get; set; }
        public bool IsAbilitaProgettaForm { get; set; }
    }
}
