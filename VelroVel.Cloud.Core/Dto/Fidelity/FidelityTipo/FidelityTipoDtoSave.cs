/*
 * Read and save DTOs for a fidelity card type whose validity is given by a
 * FidelityTipoValiditaType plus an optional day count and date range; the read DTO adds a
 * description of that validity type.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipo
{
    public class FidelityTipoDto : BaseAziendaEntityDto
    {
        public string FidelityTipoValiditaTypeDescrizione { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public FwkEnumeratori.FidelityTipoValiditaType FidelityTipoValiditaType { get; set; }

        /// <summary>
        /// Nullable like the two dates; these types do not enforce which of them a given validity
        /// type needs.
        /// </summary>
        public int? GiorniValidita { get; set; }

        public System.DateTime? DataValiditaDa { get; set; }

        public System.DateTime? DataValiditaA { get; set; }
    }




    public class FidelityTipoDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public FwkEnumeratori.FidelityTipoValiditaType FidelityTipoValiditaType { get; set; }

        public int? GiorniValidita { get; set; }

        public System.DateTime? DataValiditaDa { get; set; }

        public System.DateTime? DataValiditaA { get; set; }
    }
}
