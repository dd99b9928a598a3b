/*
 * Defines three shapes for a unit of measure: a read shape that adds the unit type's description,
 * a plain save shape, and a save shape that also carries a list of conversion entries.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraConversione;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisura
{

    public class UnitaMisuraDtoIudSave : Base.DtoIudSave.BaseCodiceDescrizioneDtoIudSave
    {
        public UnitaMisuraDtoIudSave()
        {
            // Starts the conversion list empty, so entries can be added to a new instance without
            // first creating the collection.
            UnitaMisuraConversioniDtoIudSave = new List<UnitaMisuraConversioneDtoIudSave>();
        }

        /// <summary>
        /// A non-nullable long, so an unset unit type arrives as 0 rather than null.
        /// </summary>
        public long UnitaMisuraTipoId { get; set; }
        public string Simbolo { get; set; }

        public ICollection<UnitaMisuraConversioneDtoIudSave> UnitaMisuraConversioniDtoIudSave { get; set; }
    }

    public class UnitaMisuraDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public long UnitaMisuraTipoId { get; set; }
        public string Simbolo { get; set; }
    }

    public class UnitaMisuraDto : BaseAziendaEntityDto
    {
        public string UnitaMisuraTipoDescrizione { get; set; }
        public long UnitaMisuraTipoId { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string Simbolo { get; set; }
    }

}
