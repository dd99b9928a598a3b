using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Posizione;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Una posizione (sala) del cloud con la sua immagine.
    /// </summary>
    public class PosizionePorting
    {
        public PosizioneDto PosizioneDto { get; set; }
        public ImmagineDto ImmagineDto { get; set; }
    }
}
