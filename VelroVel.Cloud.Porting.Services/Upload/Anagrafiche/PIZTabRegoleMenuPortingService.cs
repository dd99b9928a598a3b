/*
 * Maps each rule of a fixed-price menu to its DTO, keyed by menu and category group together, with
 * no code column.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneRegola;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le regole dei menu a prezzo fisso (PIZ_tabRegoleMenu), per menu e gruppo di categorie.
    /// </summary>
    public class PIZTabRegoleMenuPortingService : BaseUploadPortingService<MenuRistorazioneRegolaDtoSave, MenuRistorazioneRegolaDtoSave, MenuRistorazioneRegolaDto>
    {
        public PIZTabRegoleMenuPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabRegoleMenu";

        protected override string[] ChiaviTabellaDue => new[] { "idTestataMenu", "idGruppoCategoria" };

        /// <summary>
        /// Both references become cloud ids, or 0 when the menu or group has none. For example, an
        /// idGruppoCategoria of 9 with no IdCloud gives a CategoriaGruppoId of 0.
        /// </summary>
        protected override string ColonneDto => "ISNULL((SELECT IdCloud FROM PIZ_tabMenuFisso WHERE idMenuFisso = t.idTestataMenu), 0) AS MenuRistorazioneId, ISNULL((SELECT IdCloud FROM PIZ_tabGruppiCategorie WHERE id = t.idGruppoCategoria), 0) AS CategoriaGruppoId";
    }
}
