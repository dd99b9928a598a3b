using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Un gruppo di categorie da salvare nel cloud con il suo oggetto grafico.
    /// </summary>
    public class CategoriaGruppoPortingSave
    {
        public CategoriaGruppoDtoSave CategoriaGruppoDtoSave { get; set; }
        public OggettoGraficoDtoSave OggettoGraficoDtoSave { get; set; }
    }
}
