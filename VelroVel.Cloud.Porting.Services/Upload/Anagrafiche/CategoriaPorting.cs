using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Una categoria del cloud con le sue parti (ristorazione, immagini, oggetti grafici): quella data è la base del DTO da salvare.
    /// </summary>
    public class CategoriaPorting
    {
        public CategoriaDto CategoriaDto { get; set; }
        public CategoriaRistorazioneDto CategoriaRistorazioneDto { get; set; }
        public ImmagineDto ImmagineDto { get; set; }
        public ImmagineDto ImmagineTotemDto { get; set; }
        public List<OggettoGraficoDto> OggettiGraficiDto { get; set; }
    }
}
