/*
 * Balance view of a card. It holds the FidelityDto, prizes, and three per-initiative balance lists
 * (SaldoFidelityDto, SaldoFidelityDaDocumentoDto and SaldoFidelityTotaleDto). It also holds the
 * ids of prizes not collectable, the card's transactions and the
 * IsFidelityConsideraRigheTransazioneErogazionePremi flag.
 */
using VelroVel.Cloud.Core.Dto.Fidelity.Fidelity;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTransazione;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class SaldoFidelityObjectDto
    {
        /// <summary>
        /// These four lists and PremiNonRiscuotibiliIds start empty. FidelityTransazioniDto has no
        /// initialiser and stays null until it is assigned.
        /// </summary>
        public SaldoFidelityObjectDto()
        {
            this.PremiDto = new List<PremioFidelityObjectDto>();
            this.SaldoFidelityDto = new List<SaldoFidelityDettaglioObjectDto>();
            this.SaldoFidelityDaDocumentoDto = new List<SaldoFidelityDettaglioObjectDto>();
            this.SaldoFidelityTotaleDto = new List<SaldoFidelityDettaglioObjectDto>();
        }

        public FidelityDto FidelityDto { get; set; }
        public List<PremioFidelityObjectDto> PremiDto { get; set; }
        public List<SaldoFidelityDettaglioObjectDto> SaldoFidelityDto { get; set; }
        public List<SaldoFidelityDettaglioObjectDto> SaldoFidelityDaDocumentoDto { get; set; }
        public List<SaldoFidelityDettaglioObjectDto> SaldoFidelityTotaleDto { get; set; }
        public List<long> PremiNonRiscuotibiliIds { get; set; } = new List<long>();
        public List<FidelityTransazioneDto> FidelityTransazioniDto { get; set; }
        public bool IsFidelityConsideraRigheTransazioneErogazionePremi { get; set; }
    }
}
