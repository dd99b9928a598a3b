using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I tipi di variazione (PIZ_tabTipoVariazioni), categorie retail delle variazioni, con le stesse parti delle
    /// categorie delle pietanze.
    /// </summary>
    public class PIZTabTipoVariazioniPortingService : PIZTabCategoriePortingService
    {
        public PIZTabTipoVariazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabTipoVariazioni";

        protected override string[] ChiaviTabellaDue => new[] { "idTipoVariazione" };

        protected override string ColonneDto => "CAST(t.idTipoVariazione AS nvarchar(20)) AS Codice, CAST(3 AS int) AS NaturaCategoriaType";
    }
}
