using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRetail;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabArticoli
{
    /// <summary>
    /// Un articolo come il cloud lo ha: l'articolo, i suoi dati retail e di ristorazione e la sua immagine.
    /// </summary>
    public class ArticoloPorting
    {
        public ArticoloDto ArticoloDto { get; set; }
        public ArticoloRetailDto ArticoloRetailDto { get; set; }
        public ArticoloRistorazioneDto ArticoloRistorazioneDto { get; set; }
        public ImmagineDto ImmagineDto { get; set; }
    }
}
