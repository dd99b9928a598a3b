using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Core.Dto.Anagrafiche.StatoTavolo;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Uno stato dei tavoli del cloud con il suo oggetto grafico.
    /// </summary>
    public class StatoTavoloDtos
    {
        public StatoTavoloDto StatoTavoloDto { get; set; }
        public OggettoGraficoDto OggettoGraficoDto { get; set; }
    }
}
