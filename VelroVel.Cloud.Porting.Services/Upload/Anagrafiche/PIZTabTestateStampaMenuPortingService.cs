/*
 * Maps each printed-menu header to a menu save made of the menu DTO and its graphic objects. The
 * graphic objects are built by the category service's helper from the same row. Insert, update and
 * both extra paths share this one mapping, and a missing row gives null.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le testate dei menu del giorno (PIZ_tabTestateStampaMenu), con un oggetto grafico per tipo di dispositivo. Il
    /// prezzo viene dai dettagli; i menu di tipo 2 sono pagine menu.
    /// </summary>
    public class PIZTabTestateStampaMenuPortingService : BaseUploadPortingService<MenuRistorazionePortingSave, MenuRistorazionePortingSave, MenuRistorazionePorting>
    {
        public PIZTabTestateStampaMenuPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabTestateStampaMenu";

        protected override string[] ChiaviTabellaDue => new[] { "idTestata" };

        /// <summary>
        /// An idTipoMenu of 2 gives price type 5, and any other value gives 3. This includes NULL,
        /// because NULL = 2 is not true and falls through to ELSE.
        /// </summary>
        protected override string ColonneDto => "CAST(t.idTestata AS nvarchar(20)) AS Codice, CASE WHEN t.idTipoMenu = 2 THEN 5 ELSE 3 END AS MenuRistorazionePrezzoType";

        public override MenuRistorazionePortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, MenuRistorazionePorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : new MenuRistorazionePortingSave
            {
                MenuRistorazioneDtoSave = FromRigaDue<MenuRistorazioneDtoSave>(rigaDue, entityDto?.MenuRistorazioneDto),
                OggettiGraficiDtoSave = PIZTabCategoriePortingService.OggettiGrafici(rigaDue, entityDto?.OggettiGraficiDto)
            };
        }

        /// <summary>
        /// Updates rebuild the whole save from the current row, exactly as inserts do.
        /// </summary>
        public override MenuRistorazionePortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, MenuRistorazionePorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public MenuRistorazionePortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, MenuRistorazionePorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public MenuRistorazionePortingSave FromDbToDtoUpdateAlternative(DueKeyWrapper dueKeyWrapper, MenuRistorazionePorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
