using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Fidelity.Fidelity;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityCampagna;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityIniziativa;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityMontante;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegola;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegolaDettaglio;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRegolaEscludiModalitaIncasso;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityRicarica;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipo;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipoMontante;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTransazione;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le entità fedeltà da salvare nel cloud per una riga DUE: il tipo di tessera del modello con il suo tipo di
    /// montante, la sua campagna e la sua iniziativa, e secondo la tabella la tessera con il suo montante, la regola con i
    /// suoi dettagli, la ricarica o la transazione; se il modello e la tessera della riga ci sono in DUE.
    /// </summary>
    public class FidelityPortingSave
    {
        public FidelityDtoSave FidelityDtoSave { get; set; }
        public FidelityTipoDtoSave FidelityTipoDtoSave { get; set; }
        public FidelityTipoMontanteDtoSave FidelityTipoMontanteDtoSave { get; set; }
        public FidelityCampagnaDtoSave FidelityCampagnaDtoSave { get; set; }
        public FidelityIniziativaDtoSave FidelityIniziativaDtoSave { get; set; }
        public FidelityMontanteDtoSave FidelityMontanteDtoSave { get; set; }
        public FidelityRegolaDtoSave FidelityRegolaDtoSave { get; set; }
        public IEnumerable<FidelityRegolaDettaglioDtoSave> FidelityRegolaDettaglioDtoSaves { get; set; }
        public IEnumerable<FidelityRegolaEscludiModalitaIncassoDtoSave> FidelityRegolaEscludiModalitaIncassoDtoSaves { get; set; }
        public FidelityRicaricaDtoSave FidelityRicaricaDtoSave { get; set; }
        public FidelityTransazioneDtoSave FidelityTransazioneDtoSave { get; set; }
        public bool IsEsisteModelloTessera { get; set; }
        public bool IsEsisteTessera { get; set; }
    }
}
