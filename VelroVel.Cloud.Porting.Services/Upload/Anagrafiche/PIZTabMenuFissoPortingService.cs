/*
 * Maps PIZ_tabMenuFisso rows to restaurant menus, leaving reading and saving to the base upload
 * service and setting only the table, its key column and the extra DTO columns.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I menu a prezzo fisso (PIZ_tabMenuFisso): il prezzo è quello della testata del menu.
    /// </summary>
    public class PIZTabMenuFissoPortingService : BaseUploadPortingService<MenuRistorazioneDtoSave, MenuRistorazioneDtoSave, MenuRistorazioneDto>
    {
        public PIZTabMenuFissoPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabMenuFisso";

        protected override string[] ChiaviTabellaDue => new[] { "idMenuFisso" };

        /// <summary>
        /// Codice is the menu id as text, and every row gets price type 2.
        /// </summary>
        protected override string ColonneDto => "CAST(t.idMenuFisso AS nvarchar(20)) AS Codice, CAST(2 AS int) AS MenuRistorazionePrezzoType";
    }
}
