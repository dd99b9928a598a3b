/*
 * Maps DUE user login rows, keyed by id, to login save DTOs. Linked cash registers and warehouses
 * are resolved to their cloud ids, and the raw DUE columns are copied alongside.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.LoginUtenteDue;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Gli accessi degli utenti a DUE (tabLoginUtenti), con i valori DUE nelle proprietà che finiscono in Due.
    /// </summary>
    public class TabLoginUtentiPortingService : BaseUploadPortingService<LoginUtenteDueDtoSave, LoginUtenteDueDtoSave, LoginUtenteDueDto>
    {
        public TabLoginUtentiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabLoginUtenti";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// The cash register and warehouse subqueries have no ISNULL, so they give NULL when the
        /// linked row is absent. The remaining columns are copied unchanged under names ending in
        /// Due.
        /// </summary>
        protected override string ColonneDto => "(SELECT IdCloud FROM tabCasse WHERE IdCassa = t.IdCassa) AS CassaId, (SELECT IdCloud FROM tabMagazzini WHERE IdMagazzino = t.IdMagazzino) AS MagazzinoId, t.IdCassa AS IdCassaDue, t.IdMagazzino AS IdMagazzinoDue, t.IdOperazione AS IdOperazioneDue, t.DataOraOperazione AS DataOraOperazioneDue, t.DataCreaz AS DataCreazDue, t.DataAgg AS DataAggDue, t.UtenteUltimoAccesso AS UtenteUltimoAccessoDue";
    }
}
