using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdottoLivello;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I livelli delle varianti dei prodotti, dalle impostazioni di DUE (tabImpostazioni) dei livelli: il nome dell'impostazione, che finisce con il numero del livello, e il suo valore come descrizione. Le altre impostazioni danno null.
    /// </summary>
    public class TabImpostazioniVarianteProdottoLivelloPortingService : BaseUploadPortingService<VarianteProdottoLivelloDtoSave, VarianteProdottoLivelloDtoSave, VarianteProdottoLivelloDto>
    {
        private static readonly string[] ImpostazioniLivelli = { "Varianti_Livello1", "Varianti_Livello2", "Varianti_Livello3" };

        public TabImpostazioniVarianteProdottoLivelloPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabImpostazioni";

        protected override string[] ChiaviTabellaDue => new[] { "idImpostazione" };

        protected override string ColonneDto => "t.descrizione AS Codice, t.Valore AS Descrizione, TRY_CAST(RIGHT(t.descrizione, 1) AS int) AS Livello";

        public override VarianteProdottoLivelloDtoSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, VarianteProdottoLivelloDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null || !ImpostazioniLivelli.Contains((string)rigaDue["Codice"]) ? null : FromRigaDue<VarianteProdottoLivelloDtoSave>(rigaDue, entityDto);
        }

        public override VarianteProdottoLivelloDtoSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, VarianteProdottoLivelloDto entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
