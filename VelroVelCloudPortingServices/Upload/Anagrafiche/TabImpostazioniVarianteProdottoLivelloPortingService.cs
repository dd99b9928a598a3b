using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdottoLivello;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I livelli delle varianti dei prodotti, dalle impostazioni di DUE (tabImpostazioni): il nome dell'impostazione, che finisce con il numero del livello, e il suo valore come descrizione.
    /// </summary>
    public class TabImpostazioniVarianteProdottoLivelloPortingService : BaseUploadPortingService<VarianteProdottoLivelloDtoSave, VarianteProdottoLivelloDtoSave, VarianteProdottoLivelloDto>
    {
        public TabImpostazioniVarianteProdottoLivelloPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabImpostazioni";

        protected override string[] ChiaviTabellaDue => new[] { "idImpostazione" };

        protected override string ColonneDto => "t.descrizione AS Codice, t.Valore AS Descrizione, TRY_CAST(RIGHT(t.descrizione, 1) AS int) AS Livello";
    }
}
