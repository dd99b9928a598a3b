using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneDettaglio;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Un dettaglio di un menu da salvare nel cloud, con il formato DUE della pietanza (-1 nessuno, 3-6 i formati 02-05) e l'articolo cloud della pietanza, da cui il rest service trova il prodotto del formato.
    /// </summary>
    public class MenuRistorazioneDettaglioPortingSave
    {
        public MenuRistorazioneDettaglioDtoSave MenuRistorazioneDettaglioDtoSave { get; set; }
        public int? FormatoPietanzaDue { get; set; }
        public long? IdCloudArticolo { get; set; }
    }
}
