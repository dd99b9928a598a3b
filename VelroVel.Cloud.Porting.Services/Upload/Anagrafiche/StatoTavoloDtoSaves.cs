using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Core.Dto.Anagrafiche.StatoTavolo;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Uno stato dei tavoli da salvare nel cloud con il suo oggetto grafico.
    /// </summary>
    public class StatoTavoloDtoSaves
    {
        public StatoTavoloDtoSave StatoTavoloDtoSave { get; set; }
        public OggettoGraficoDtoSave OggettoGraficoDtoSave { get; set; }
    }
}
