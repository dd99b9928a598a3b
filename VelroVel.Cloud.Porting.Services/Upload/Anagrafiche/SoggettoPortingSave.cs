using VelroVel.Cloud.Core.Dto.Anagrafiche.Fattorino;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Un soggetto da salvare nel cloud con il suo fattorino.
    /// </summary>
    public class SoggettoPortingSave
    {
        public SoggettoDtoSave SoggettoDtoSave { get; set; }
        public FattorinoDtoSave FattorinoDtoSave { get; set; }
    }
}
