/*
 * Uploads the links between dishes and variation groups through the base upload service, keyed on
 * the pair of ids and configured only by table, keys and extra columns.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppoArticolo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I gruppi di variazioni delle pietanze (PIZ_tabAssociazioneGruppiVariazioni), per pietanza e gruppo: la riga si scarta quando la pietanza non c'è.
    /// </summary>
    public class PIZTabAssociazioneGruppiVariazioniPortingService : BaseUploadPortingService<CategoriaGruppoArticoloDtoSave, CategoriaGruppoArticoloDtoSave, CategoriaGruppoArticoloDto>
    {
        public PIZTabAssociazioneGruppiVariazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabAssociazioneGruppiVariazioni";

        /// <summary>
        /// Two key columns: a row is identified by the dish and the group together.
        /// </summary>
        protected override string[] ChiaviTabellaDue => new[] { "idPietanza", "idGruppoVariazione" };

        /// <summary>
        /// Codice joins the two ids with a dot, so dish 12 in group 4 gives 12.4. A missing group
        /// or dish yields id 0. The discard flag is 1 exactly when no PIZ_tabPietanze row has the
        /// dish id.
        /// </summary>
        protected override string ColonneDto => "CAST(t.idPietanza AS nvarchar(20)) + '.' + CAST(t.idGruppoVariazione AS nvarchar(20)) AS Codice, ISNULL((SELECT IdCloud FROM PIZ_tabGruppiVariazioni WHERE id = t.idGruppoVariazione), 0) AS CategoriaGruppoId, ISNULL((SELECT IdCloud FROM PIZ_tabPietanze WHERE idPietanza = t.idPietanza), 0) AS ArticoloId, CAST(CASE WHEN EXISTS (SELECT 1 FROM PIZ_tabPietanze WHERE idPietanza = t.idPietanza) THEN 0 ELSE 1 END AS bit) AS IsScartaRigaPizTabDettagliGruppiVariazioniChangeTracking";
    }
}
