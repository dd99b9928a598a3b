using VelroVel.Cloud.Core.Dto.Anagrafiche.CombinazioneDettaglio;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabBarcode
{
    /// <summary>
    /// Il dettaglio di una combinazione per la variante NumeroVariante (1, 2 o 3) della riga.
    /// </summary>
    public class CombinazioneDettaglioDtoSaveWrapper
    {
        public CombinazioneDettaglioDtoSave CombinazioneDettaglioDtoSave { get; set; }
        public int NumeroVariante { get; set; }
    }
}
