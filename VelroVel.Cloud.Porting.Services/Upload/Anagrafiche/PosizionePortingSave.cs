using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Posizione;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Una posizione (sala) da salvare nel cloud con la sua immagine.
    /// </summary>
    public class PosizionePortingSave
    {
        public PosizioneDtoSave PosizioneDtoSave { get; set; }
        public ImmagineDtoSave ImmagineDtoSave { get; set; }
    }
}
