using VelroVel.Cloud.Core.Dto.Fidelity.Fidelity;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegola;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRicarica;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipo;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTransazione;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Un'entità fedeltà come il cloud la ha: la tessera, la regola, la ricarica, il tipo (modello) di tessera o la
    /// transazione.
    /// </summary>
    public class FidelityPorting
    {
        public FidelityDto FidelityDto { get; set; }
        public FidelityRegolaDto FidelityRegolaDto { get; set; }
        public FidelityRicaricaDto FidelityRicaricaDto { get; set; }
        public FidelityTipoDto FidelityTipoDto { get; set; }
        public FidelityTransazioneDto FidelityTransazioneDto { get; set; }
    }
}
