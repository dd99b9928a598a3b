/*
 * Read and save DTOs for a fidelity recharge tied to an initiative by a non-nullable id.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityRicarica
{
    public class FidelityRicaricaDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public System.Int64 FidelityIniziativaId { get; set; }

        /// <summary>
        /// Both amounts are nullable and independent; nothing in these types relates
        /// ImportoIncassato to ImportoRicarica.
        /// </summary>
        public decimal? ImportoIncassato { get; set; }

        public decimal? ImportoRicarica { get; set; }
    }




    public class FidelityRicaricaDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public System.Int64 FidelityIniziativaId { get; set; }

        public decimal? ImportoIncassato { get; set; }

        public decimal? ImportoRicarica { get; set; }
    }
}
