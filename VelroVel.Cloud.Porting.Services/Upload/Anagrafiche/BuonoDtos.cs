using VelroVel.Cloud.Core.Dto.Anagrafiche.Buono;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Un buono del cloud con il suo oggetto grafico.
    /// </summary>
    public class BuonoDtos
    {
        public BuonoDto BuonoDto { get; set; }
        public OggettoGraficoDto OggettoGraficoDto { get; set; }
    }
}
