using VelroVel.Cloud.Core.Dto.Anagrafiche.Opzione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le impostazioni di DUE (tabImpostazioni), opzioni nel cloud: il nome dell'impostazione e il suo valore. Mentre
    /// il porting scrive un'impostazione, il magazzino corrente di DUE resta sbloccato.
    /// </summary>
    public class TabImpostazioniPortingService : BaseUploadPortingService<OpzioneDtoSave, OpzioneDtoSave, OpzioneDto>
    {
        public TabImpostazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabImpostazioni";

        protected override string[] ChiaviTabellaDue => new[] { "idImpostazione" };

        protected override string ColonneDto => "t.descrizione AS Codice, t.Valore AS Descrizione";

        public void AttivaCurrentWarehouseIsLocked()
        {
            new OptionManagerService(_optionManagerIdentifier).CurrentWarehouseIsLocked.SetDbValue(true);
        }

        public void DisattivaCurrentWarehouseIsLocked()
        {
            new OptionManagerService(_optionManagerIdentifier).CurrentWarehouseIsLocked.SetDbValue(false);
        }
    }
}
