/*
 * Maps the DUE activities (tabAttivita) to cloud business-sector DTOs keyed by IdAttivita, adding
 * the cloud id of each activity's category.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.SettoreAttivita;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le attività (tabAttivita), settori di attività nel cloud, con la loro categoria (tabCategorieAttivita).
    /// </summary>
    public class TabAttivitaPortingService : BaseUploadPortingService<SettoreAttivitaDtoSave, SettoreAttivitaDtoSave, SettoreAttivitaDto>
    {
        public TabAttivitaPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabAttivita";

        protected override string[] ChiaviTabellaDue => new[] { "IdAttivita" };

        /// <summary>
        /// The subquery replaces IdCategoriaAttivita with the IdCloud of the category, giving NULL
        /// when no tabCategorieAttivita row matches.
        /// </summary>
        protected override string ColonneDto => "CAST(t.IdAttivita AS nvarchar(20)) AS Codice, (SELECT IdCloud FROM tabCategorieAttivita WHERE IdCategoriaAttivita = t.IdCategoriaAttivita) AS CategoriaAttivitaId";
    }
}
