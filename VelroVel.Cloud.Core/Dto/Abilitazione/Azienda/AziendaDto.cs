using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.Azienda
{
    /// <summary>
    /// Read shape of a company, with its subject and its company category.
    /// </summary>
    public class AziendaDto : BaseEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public AziendaType AziendaType { get; set; }
        public long? SoggettoId { get; set; }
        public SoggettoDto SoggettoDto { get; set; }
        public long? CategoriaAziendaId { get; set; }
    }
}
