/*
 * Uploads the area-of-competence assignments through the base upload service. The service is
 * configured only by the DUE table name, its single key column ID and one extra DTO column.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.AreaCompetenzaAssociazione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le aree di competenza assegnate ai record delle entità (PIZ_AreeCompetenzaPerEntita).
    /// </summary>
    public class PIZAreeCompetenzaPerEntitaPortingService : BaseUploadPortingService<AreaCompetenzaAssociazioneDtoSave, AreaCompetenzaAssociazioneDtoSave, AreaCompetenzaAssociazioneDto>
    {
        public PIZAreeCompetenzaPerEntitaPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_AreeCompetenzaPerEntita";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// A row whose area is missing, or has no IdCloud, gets AreaCompetenzaId 0 instead of NULL
        /// through ISNULL.
        /// </summary>
        protected override string ColonneDto => "ISNULL((SELECT IdCloud FROM tabAreeCompetenza WHERE id = t.IdAreaCompetenza), 0) AS AreaCompetenzaId";
    }
}
