/*
 * Read and save DTOs for a montante type, holding a modality enum and the IsBorsello flag, with
 * the read DTO adding the modality's description.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipoMontante
{
    public class FidelityTipoMontanteDto : BaseAziendaEntityDto
    {
        public string FidelityTipoMontanteModalitaTypeDescrizione { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        /// <summary>
        /// Non-nullable enum and bool: when omitted they take the enum's zero value and false.
        /// </summary>
        public FwkEnumeratori.FidelityTipoMontanteModalitaType FidelityTipoMontanteModalitaType { get; set; }

        public bool IsBorsello { get; set; }
    }




    public class FidelityTipoMontanteDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public FwkEnumeratori.FidelityTipoMontanteModalitaType FidelityTipoMontanteModalitaType { get; set; }

        public bool IsBorsello { get; set; }
    }
}
