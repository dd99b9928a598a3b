using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRetail;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraConversione;
using VelroVel.Cloud.Core.Object;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabArticoli
{
    /// <summary>
    /// Un articolo da salvare nel cloud con le sue parti, i prezzi di DUE, la ricetta, le conversioni delle unità di misura e, per i prezzi extra delle variazioni, l'articolo della variazione.
    /// </summary>
    public class ArticoloPortingSave
    {
        public ArticoloDtoSave ArticoloDtoSave { get; set; }
        public ArticoloRetailDtoSave ArticoloRetailDtoSave { get; set; }
        public ArticoloRistorazioneDtoSave ArticoloRistorazioneDtoSave { get; set; }
        public ImmagineDtoSave ImmagineDtoSave { get; set; }
        public ImmagineDtoSave ImmagineTotemDtoSave { get; set; }
        public IEnumerable<OggettoGraficoDtoSave> OggettiGraficiDtoSave { get; set; }
        public List<AddListinoDettaglioPrezzoObject> PrezziDue { get; set; }
        public DistintaBaseChangeTrackingObject DistintaBaseChangeTrackingObject { get; set; }
        public ICollection<UnitaMisuraConversioneDtoSave> UnitaMisuraConversioni { get; set; }
        public long IdCloudArticoloVariazione { get; set; }
        public bool IsScartaRigaPizTabVariazioniPrezziExtraChangeTracking { get; set; }
    }
}
