/*
 * Configures the shared upload porting base for the PIZ_tabModificheComanda table, keyed by its id
 * column, and adds two SQL columns that turn local user and warehouse ids into their cloud ids.
 */
using VelroVel.Cloud.Core.Dto.Sherlock.SherlockDettaglio;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le modifiche alle comande della ristorazione (PIZ_tabModificheComanda).
    /// </summary>
    public class PIZTabModificheComandaService : BaseUploadPortingService<SherlockDettaglioDtoSave, SherlockDettaglioDtoSave, SherlockDettaglioDto>
    {
        public PIZTabModificheComandaService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabModificheComanda";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// Each subquery reads the IdCloud of the row's user or warehouse through the alias t; a
        /// row with no match gives NULL.
        /// </summary>
        protected override string ColonneDto => "(SELECT IdCloud FROM tabUtenti WHERE IDUtente = t.IdUtente) AS UtenteId, (SELECT IdCloud FROM tabMagazzini WHERE IdMagazzino = t.IdMagazzino) AS MagazzinoId";
    }
}
