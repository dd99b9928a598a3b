using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRetail;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraConversione;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabArticoli
{
    /// <summary>
    /// Un articolo da salvare nel cloud: l'articolo, i suoi dati retail e di ristorazione, la sua immagine e le
    /// conversioni delle sue unità di misura.
    /// </summary>
    public class ArticoloPortingSave
    {
        public ArticoloDtoSave ArticoloDtoSave { get; set; }
        public ArticoloRetailDtoSave ArticoloRetailDtoSave { get; set; }
        public ArticoloRistorazioneDtoSave ArticoloRistorazioneDtoSave { get; set; }
        public ImmagineDtoSave ImmagineDtoSave { get; set; }
        public ICollection<UnitaMisuraConversioneDtoSave> UnitaMisuraConversioni { get; set; }
    }
}
