/*
 * Describes a component that points to at most one statistic, one menu and one grid through
 * nullable ids, plus a Selector string. The read class adds flattened descriptions of those linked
 * records and the grid's entity id. The save class sends only the ids, Selector and an IsBloccato
 * flag over a code-and-description base.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Licenze.Componente
{
    public class ComponenteDto : BaseAziendaEntityDto
    { 
        public string StatisticaDescrizione { get; set; }
        public string StatisticaTitolo { get; set; }
        public string MenuDescrizione { get; set; }
        public string GrigliaDescrizione { get; set; }
        /// <summary>
        /// A string here, unlike the long ids beside it.
        /// </summary>
        public string GrigliaEntitaId { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? StatisticaId { get; set; }
        public long? MenuId { get; set; }
        public long? GrigliaId { get; set; }
        public string Selector { get; set; }
    }

    public class ComponenteDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public bool IsBloccato { get; set; }
        public long? StatisticaId { get; set; }
        public long? MenuId { get; set; }
        public long? GrigliaId { get; set; }
        public string Selector { get; set; }
    }
}
