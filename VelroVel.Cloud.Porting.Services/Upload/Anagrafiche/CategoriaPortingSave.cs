using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Core.Object;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Una categoria da salvare nel cloud con le sue parti e i prezzi massimi di DUE.
    /// </summary>
    public class CategoriaPortingSave
    {
        public CategoriaDtoSave CategoriaDtoSave { get; set; }
        public CategoriaRistorazioneDtoSave CategoriaRistorazioneDtoSave { get; set; }
        public ImmagineDtoSave ImmagineDtoSave { get; set; }
        public ImmagineDtoSave ImmagineTotemDtoSave { get; set; }
        public IEnumerable<OggettoGraficoDtoSave> OggettiGraficiDtoSave { get; set; }
        public List<AddListinoDettaglioPrezzoObject> PrezziDue { get; set; }
    }
}
