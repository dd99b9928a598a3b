using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.Azienda
{
    /// <summary>
    /// Save shape of a company: the editable fields of AziendaDto, without the subject.
    /// </summary>
    public class AziendaDtoSave : BaseEntityDtoSave
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public AziendaType AziendaType { get; set; }
        public long? SoggettoId { get; set; }
        public long? CategoriaAziendaId { get; set; }
    }
}
