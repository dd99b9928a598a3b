/*
 * Uploads the links between dish categories and variation types, keyed on idRiga, with both cloud
 * ids looked up in SQL.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaPietanzaCategoriaVariazione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I tipi di variazione delle categorie delle pietanze (PIZ_tabAssociazioneVariazioni).
    /// </summary>
    public class PIZTabAssociazioneVariazioniPortingService : BaseUploadPortingService<CategoriaPietanzaCategoriaVariazioneDtoSave, CategoriaPietanzaCategoriaVariazioneDtoSave, CategoriaPietanzaCategoriaVariazioneDto>
    {
        public PIZTabAssociazioneVariazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabAssociazioneVariazioni";

        protected override string[] ChiaviTabellaDue => new[] { "idRiga" };

        /// <summary>
        /// Each subquery reads the cloud id of the linked category or variation type. When that row
        /// is missing or has no IdCloud, ISNULL turns the result into 0, so the DTO never gets NULL
        /// here.
        /// </summary>
        protected override string ColonneDto => "ISNULL((SELECT IdCloud FROM PIZ_tabCategorie WHERE idCategoria = t.idCategoria), 0) AS CategoriaPietanzaId, ISNULL((SELECT IdCloud FROM PIZ_tabTipoVariazioni WHERE idTipoVariazione = t.idTipoVariazione), 0) AS CategoriaVariazioneId";
    }
}
