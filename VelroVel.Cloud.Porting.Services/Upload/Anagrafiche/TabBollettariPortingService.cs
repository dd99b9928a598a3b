using System;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Sezionale;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I bollettari (tabBollettari), sezionali nel cloud. Un documento il cui sezionale manca nel cloud fa ricaricare il bollettario: toccato se c'è, inserito se manca.
    /// </summary>
    public class TabBollettariPortingService : BaseUploadPortingService<SezionaleDtoSave, SezionaleDtoSave, SezionaleDto>
    {
        public TabBollettariPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabBollettari";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        protected override string ColonneDto => "t.Bollettario AS Codice";

        #region Bollettario mancante nel cloud
        public bool IsEsisteBollettario(string bollettario)
        {
            return Convert.ToInt32(EseguiDue("SELECT COUNT(*) FROM tabBollettari WHERE Bollettario = @Bollettario", new { Bollettario = bollettario })) > 0;
        }

        /// <summary>
        /// Una scrittura senza contesto di change tracking: il prossimo caricamento porta il bollettario nel cloud.
        /// </summary>
        public void AggiornaBollettario(string bollettario)
        {
            EseguiDue("UPDATE tabBollettari SET Bollettario = Bollettario WHERE Bollettario = @Bollettario", new { Bollettario = bollettario });
        }

        public void InserisciBollettario(string bollettario)
        {
            EseguiDue("INSERT INTO tabBollettari (Bollettario, Descrizione) VALUES (@Bollettario, @Bollettario)", new { Bollettario = bollettario });
        }
        #endregion
    }
}
