using VelroVel.Cloud.Core.Dto.Anagrafiche.Buono;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Un buono da salvare nel cloud con il suo oggetto grafico.
    /// </summary>
    public class BuonoDtoSaves
    {
        public BuonoDtoSave BuonoDtoSave { get; set; }
        public OggettoGraficoDtoSave OggettoGraficoDtoSave { get; set; }
    }
}
