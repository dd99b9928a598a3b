/*
 * Read and save DTOs pairing a fidelity rule with a ModalitaIncasso; both ids are plain Int64, so
 * an unset one reads as 0, and only the read DTO carries the ModalitaIncasso code and description.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegolaEscludiModalitaIncasso
{
    public class FidelityRegolaEscludiModalitaIncassoDto : BaseAziendaEntityDto
    {
        public string ModalitaIncassoCodice { get; set; }

        public string ModalitaIncassoDescrizione { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public System.Int64 FidelityRegolaId { get; set; }

        public System.Int64 ModalitaIncassoId { get; set; }
    }




    public class FidelityRegolaEscludiModalitaIncassoDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public System.Int64 FidelityRegolaId { get; set; }

        public System.Int64 ModalitaIncassoId { get; set; }
    }
}
