/*
 * Read and save DTOs pairing a fidelity initiative with a fidelity type; the initiative id is a
 * plain Int64, so an unset value reads as 0, while the type id may be null.
 */
namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityIniziativaFidelityTipo
{
    public class FidelityIniziativaFidelityTipoDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {
        public string FidelityTipoDescrizione { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public System.Int64 FidelityIniziativaId { get; set; }

        public System.Int64? FidelityTipoId { get; set; }
    }




    public class FidelityIniziativaFidelityTipoDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public System.Int64 FidelityIniziativaId { get; set; }

        public System.Int64? FidelityTipoId { get; set; }
    }
}
