/*
 * Carries a per-component setting for a grid column: a required ComponenteId, optional
 * GrigliaColonnaId and DatoUlterioreId, optional UtenteId, CassaId and GruppoAbilitativoId, and
 * its own grid and form JSON and flags. The read class adds descriptions of the linked column,
 * component, user, till and group; the save class adds IsBloccato and one IsInsert flag per
 * optional scope id.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Licenze.GrigliaColonnaComponente
{
    public class GrigliaColonnaComponenteDto : BaseAziendaEntityDto
    {
        public string GrigliaColonnaDescrizione { get; set; }
        public string ComponenteDescrizione { get; set; }
        public string UtenteSoggettoDescrizione { get; set; }
        public string CassaDescrizione { get; set; }
        public string GruppoAbilitativoDescrizione { get; set; }
        public string Codice { get; set; }
        public long? GrigliaColonnaId { get; set; }
        /// <summary>
        /// GrigliaColonnaId and DatoUlterioreId are both nullable, so either, both or neither may
        /// be set.
        /// </summary>
        public long? DatoUlterioreId { get; set; }
        public long ComponenteId { get; set; }
        public long? UtenteId { get; set; }
        public long? CassaId { get; set; }
        public long? GruppoAbilitativoId { get; set; }
        public string JsonForGrid { get; set; }
        /// <summary>
        /// IsColonnaNascosta is stored apart from IsGridColumn and IsFormColumn, so all three flags
        /// vary independently.
        /// </summary>
        public bool IsColonnaNascosta { get; set; }
        public bool IsFormColumn { get; set; }
        public bool IsGridColumn { get; set; }
        public string JsonForForm { get; set; }
    }

    public class GrigliaColonnaComponenteDtoSave : BaseCodiceDtoSave
    {
        public bool IsBloccato { get; set; }
        public long? GrigliaColonnaId { get; set; }
        public long? DatoUlterioreId { get; set; }
        public long ComponenteId { get; set; }
        /// <summary>
        /// Each IsInsert flag is a plain bool that defaults to false, set independently of whether
        /// the matching nullable id below holds a value.
        /// </summary>
        public bool IsInsertUtenteId { get; set; }
        public bool IsInsertCassaId { get; set; }
        public bool IsInsertGruppoAbilitativoId { get; set; }
        public long? UtenteId { get; set; }
        public long? CassaId { get; set; }
        public long? GruppoAbilitativoId { get; set; }
        public string JsonForGrid { get; set; }
        public bool IsColonnaNascosta { get; set; }
        public bool IsFormColumn { get; set; }
        public bool IsGridColumn { get; set; }
        public string JsonForForm { get; set; }
    }
}
