/*
 * Uploads the variations of each variation group, keyed on id, which also becomes Codice.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppoArticolo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le variazioni dei gruppi di variazioni (PIZ_tabDettagliGruppiVariazioni): la riga si scarta quando la variazione non c'è.
    /// </summary>
    public class PIZTabDettagliGruppiVariazioniPortingService : BaseUploadPortingService<CategoriaGruppoArticoloDtoSave, CategoriaGruppoArticoloDtoSave, CategoriaGruppoArticoloDto>
    {
        public PIZTabDettagliGruppiVariazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabDettagliGruppiVariazioni";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// The group and variation cloud ids fall back to 0 when either row is missing or lacks
        /// IdCloud. The discard flag is a bit, set to 1 exactly when no PIZ_tabVariazioni row has
        /// the row's idVariazione.
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice, ISNULL((SELECT IdCloud FROM PIZ_tabGruppiVariazioni WHERE id = t.idGruppoVariazione), 0) AS CategoriaGruppoId, ISNULL((SELECT IdCloud FROM PIZ_tabVariazioni WHERE idVariazione = t.idVariazione), 0) AS ArticoloId, CAST(CASE WHEN EXISTS (SELECT 1 FROM PIZ_tabVariazioni WHERE idVariazione = t.idVariazione) THEN 0 ELSE 1 END AS bit) AS IsScartaRigaPizTabDettagliGruppiVariazioniChangeTracking";
    }
}
