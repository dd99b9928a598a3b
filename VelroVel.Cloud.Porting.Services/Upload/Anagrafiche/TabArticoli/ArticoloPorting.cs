using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRetail;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabArticoli
{
    /// <summary>
    /// Un articolo del cloud con le sue parti (retail, ristorazione, immagini, oggetti grafici): quella data è la base del DTO da salvare.
    /// </summary>
    public class ArticoloPorting
    {
        public ArticoloDto ArticoloDto { get; set; }
        public ArticoloRetailDto ArticoloRetailDto { get; set; }
        public ArticoloRistorazioneDto ArticoloRistorazioneDto { get; set; }
        public ImmagineDto ImmagineDto { get; set; }
        public ImmagineDto ImmagineTotemDto { get; set; }
        public List<OggettoGraficoDto> OggettiGraficiDto { get; set; }
    }
}
