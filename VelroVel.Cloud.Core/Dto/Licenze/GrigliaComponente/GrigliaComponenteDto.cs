/*
 * Holds per-component grid JSON keyed by required GrigliaId and ComponenteId and optionally by
 * UtenteId, CassaId and GruppoAbilitativoId. The read class adds descriptions and the user's
 * email; the save class adds IsBloccato and one IsInsert flag per optional id.
 * GrigliaComponenteObjectDtoSave bundles lists of grid-component and grid-column-component save
 * DTOs so both kinds travel in one object.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Dto.Licenze.GrigliaColonnaComponente;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Licenze.GrigliaComponente
{
    public class GrigliaComponenteDto : BaseAziendaEntityDto
    {
        public string GrigliaDescrizione { get; set; }
        public string ComponenteDescrizione { get; set; }
        public string UtenteSoggettoEmail { get; set; }
        public string Codice { get; set; }
        public long GrigliaId { get; set; }
        public long ComponenteId { get; set; }
        public long? UtenteId { get; set; }
        public long? CassaId { get; set; }
        public long? GruppoAbilitativoId { get; set; }
        public string JsonForGrid { get; set; }
    }

    public class GrigliaComponenteDtoSave : BaseCodiceDtoSave
    {
        public bool IsBloccato { get; set; }
        public long GrigliaId { get; set; }
        public long ComponenteId { get; set; }
        /// <summary>
        /// Plain bools defaulting to false, independent of whether UtenteId, CassaId or
        /// GruppoAbilitativoId is null.
        /// </summary>
        public bool IsInsertUtenteId { get; set; }
        public bool IsInsertCassaId { get; set; }
        public bool IsInsertGruppoAbilitativoId { get; set; }
        public long? UtenteId { get; set; }
        public long? CassaId { get; set; }
        public long? GruppoAbilitativoId { get; set; }
        public string JsonForGrid { get; set; }
    }

    public class GrigliaComponenteObjectDtoSave
    {
        /// <summary>
        /// Creates both lists empty, so a new wrapper can be filled without a null check.
        /// </summary>
        public GrigliaComponenteObjectDtoSave()
        {
            GriglieComponentiDtoSave = new List<GrigliaComponenteDtoSave>();
            GriglieColonneComponentiDtoSave = new List<GrigliaColonnaComponenteDtoSave>();
        }
        /// <summary>
        /// Declared as ICollection but created as List, so insertion order is kept and duplicate
        /// entries are allowed.
        /// </summary>
        public ICollection<GrigliaComponenteDtoSave> GriglieComponentiDtoSave { get; set; }
        public ICollection<GrigliaColonnaComponenteDtoSave> GriglieColonneComponentiDtoSave { get; set; }
    }
}
