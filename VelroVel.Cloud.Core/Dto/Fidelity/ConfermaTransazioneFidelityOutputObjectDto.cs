/*
 * Result of confirming a fidelity transaction. It holds the FidelityDto, two per-initiative
 * balance lists (SaldoFidelityPrimaDto and SaldoFidelityDto), prizes in PremiRiscossiDto as full
 * DTOs, and the others in PremiNonRiscossiIds as ids only.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.Fidelity;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class ConfermaTransazioneFidelityOutputObjectDto
    {
        /// <summary>
        /// Starts all four lists empty so callers can add to them without a null check; FidelityDto
        /// stays null until set.
        /// </summary>
        public ConfermaTransazioneFidelityOutputObjectDto()
        {
            this.PremiRiscossiDto = new List<PremioFidelityObjectDto>();
            this.PremiNonRiscossiIds = new List<long>();

            this.SaldoFidelityPrimaDto = new List<SaldoFidelityDettaglioObjectDto>();
            this.SaldoFidelityDto = new List<SaldoFidelityDettaglioObjectDto>();
        }

        public FidelityDto FidelityDto { get; set; }
        public List<SaldoFidelityDettaglioObjectDto> SaldoFidelityPrimaDto { get; set; }
        public List<SaldoFidelityDettaglioObjectDto> SaldoFidelityDto { get; set; }
        public List<PremioFidelityObjectDto> PremiRiscossiDto { get; set; }
        public List<long> PremiNonRiscossiIds { get; set; }
    }
}
