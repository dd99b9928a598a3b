/*
 * Carries per-component form placement for grid fields, scoped by optional UtenteId, CassaId and
 * GruppoAbilitativoId, with the same row, ordering, tab type, GroupBox and Tab members as the grid
 * form. GrigliaFormComponenteObjectDtoSave wraps a list of these save DTOs together with a
 * GrigliaFormComponenteResetObject. The read class carries no descriptions; the save class adds
 * IsBloccato and one IsInsert flag per scope id.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Entities.Licenze;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Licenze.GrigliaFormComponente
{
    public class GrigliaFormComponenteObjectDtoSave
    {
        /// <summary>
        /// Fills both members, so a new wrapper never starts with a null list or a null reset
        /// object.
        /// </summary>
        public GrigliaFormComponenteObjectDtoSave()
        {
            GriglieFormComponentiDtoSave = new List<GrigliaFormComponenteDtoSave>();
            GrigliaFormComponenteResetObject = new GrigliaFormComponenteResetObject();
        }
        /// <summary>
        /// Travels in the same object as the list, so a single save carries both.
        /// </summary>
        public GrigliaFormComponenteResetObject GrigliaFormComponenteResetObject { get; set; }
        public ICollection<GrigliaFormComponenteDtoSave> GriglieFormComponentiDtoSave { get; set; }
    }

    public class GrigliaFormComponenteDto : BaseAziendaEntityDto
    { 
        public string Codice { get; set; }
        public long ComponenteId { get; set; }
        public long? UtenteId { get; set; }
        public long? CassaId { get; set; }
        public long? GruppoAbilitativoId { get; set; }
        public long? GrigliaColonnaId { get; set; }
        public long? DatoUlterioreId { get; set; }
        public int Riga { get; set; }
        public int OrdinamentoColonna { get; set; }
        public int OrdinamentoTab { get; set; }
        public GrigliaTabType GrigliaTabType { get; set; }
        public string GroupBox { get; set; }
        public string Tab { get; set; }
    }

    /// <summary>
    /// Unlike GrigliaFormDtoSave it has no GrigliaId and derives from a code-only base, with no
    /// Descrizione member of its own.
    /// </summary>
    public class GrigliaFormComponenteDtoSave : BaseCodiceDtoSave
    {
        public bool IsBloccato { get; set; }
        public long ComponenteId { get; set; }
        /// <summary>
        /// Plain bools defaulting to false, set independently of whether the matching nullable id
        /// holds a value.
        /// </summary>
        public bool IsInsertUtenteId { get; set; }
        public bool IsInsertCassaId { get; set; }
        public bool IsInsertGruppoAbilitativoId { get; set; }
        public long? UtenteId { get; set; }
        public long? CassaId { get; set; }
        public long? GruppoAbilitativoId { get; set; }
        public long? GrigliaColonnaId { get; set; }
        public long? DatoUlterioreId { get; set; }
        /// <summary>
        /// Non-nullable ints, so each ordering value is 0 on a new instance unless set.
        /// </summary>
        public int Riga { get; set; }
        public int OrdinamentoColonna { get; set; }
        public int OrdinamentoTab { get; set; }
        public GrigliaTabType GrigliaTabType { get; set; }
        public string GroupBox { get; set; }
        public string Tab { get; set; }
    }
}
