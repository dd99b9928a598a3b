/*
 * Maps each time slot of a fixed-price menu to its DTO, keyed by id, with the id as its code and
 * the menu given as its cloud id.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneFasciaOraria;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le fasce orarie dei menu a prezzo fisso (PIZ_tabMenuFasceOrarie).
    /// </summary>
    public class PIZTabMenuFasceOrariePortingService : BaseUploadPortingService<MenuRistorazioneFasciaOrariaDtoSave, MenuRistorazioneFasciaOrariaDtoSave, MenuRistorazioneFasciaOrariaDto>
    {
        public PIZTabMenuFasceOrariePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabMenuFasceOrarie";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// A menu that is missing or has no IdCloud gives a MenuRistorazioneId of 0 rather than
        /// NULL.
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice, ISNULL((SELECT IdCloud FROM PIZ_tabMenuFisso WHERE idMenuFisso = t.idMenuFisso), 0) AS MenuRistorazioneId";
    }
}
