using VelroVel.Cloud.Core.Dto.Anagrafiche.Fattorino;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Un soggetto del cloud con il suo fattorino.
    /// </summary>
    public class SoggettoPorting
    {
        public SoggettoDto SoggettoDto { get; set; }
        public FattorinoDto FattorinoDto { get; set; }
    }
}
