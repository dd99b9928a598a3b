using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Un gruppo di categorie del cloud con il suo oggetto grafico.
    /// </summary>
    public class CategoriaGruppoPorting
    {
        public CategoriaGruppoDto CategoriaGruppoDto { get; set; }
        public OggettoGraficoDto OggettoGraficoDto { get; set; }
    }
}
