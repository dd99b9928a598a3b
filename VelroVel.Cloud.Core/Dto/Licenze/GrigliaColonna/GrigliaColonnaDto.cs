/*
 * Describes one column of a grid, bound by a required GrigliaId, with separate JSON strings and
 * flags for grid and form use. The read class adds the parent grid's description; the save class
 * adds IsBloccato.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Licenze.GrigliaColonna
{
    public class GrigliaColonnaDto : BaseAziendaEntityDto
    {
        public string GrigliaDescrizione{ get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long GrigliaId { get; set; }
        public string JsonForGrid { get; set; }
        public string JsonForForm { get; set; }
        /// <summary>
        /// IsGridColumn and IsFormColumn are independent, so a column can be flagged for the grid,
        /// the form, both or neither.
        /// </summary>
        public bool IsGridColumn { get; set; }
        public bool IsFormColumn { get; set; }
    }

    public class GrigliaColonnaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public bool IsBloccato { get; set; }
        public long GrigliaId { get; set; }
        public string JsonForGrid { get; set; }
        public string JsonForForm { get; set; }
        public bool IsGridColumn { get; set; }
        public bool IsFormColumn { get; set; }
    }
}
