/*
 * Turns one changed row of PIZ_tabVariazioniPrezziExtra into an article save that carries every
 * price of the same variation. FromDbToDtoInsert reads the row with the extra DTO columns. It then
 * reads all rows of that variation with the cloud id of their listino, keeps the ones that name a
 * listino through PrezziDue, and fills the rest of the result from the row. Update and the
 * alternative insert reuse it.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabArticoli;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I prezzi extra delle variazioni (PIZ_tabVariazioniPrezziExtra): una riga dà tutti i prezzi della sua variazione,
    /// per listino, con l'articolo cloud della variazione. La riga si scarta quando la variazione non c'è, o quando la
    /// riga stessa non c'è più (una cancellazione: la variazione non si conosce).
    /// </summary>
    public class PIZTabVariazioniPrezziExtraPortingService : BaseUploadPortingService<ArticoloPortingSave, ArticoloPortingSave, ArticoloPorting>
    {
        public PIZTabVariazioniPrezziExtraPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabVariazioniPrezziExtra";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// A variation that no longer exists yields article id 0 and a true discard flag.
        /// </summary>
        protected override string ColonneDto =>
            "ISNULL((SELECT IdCloud FROM PIZ_tabVariazioni WHERE idVariazione = t.idVariazione), 0) AS IdCloudArticoloVariazione, " +
            "CAST(CASE WHEN EXISTS (SELECT 1 FROM PIZ_tabVariazioni WHERE idVariazione = t.idVariazione) THEN 0 ELSE 1 END AS bit) AS IsScartaRigaPizTabVariazioniPrezziExtraChangeTracking";

        public override ArticoloPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // A deleted row can't name its variation, so the result carries only the discard flag.
            if (rigaDue == null)
            {
                return new ArticoloPortingSave { IsScartaRigaPizTabVariazioniPrezziExtraChangeTracking = true };
            }

            // The variation is found through this row's ID (the first int key), so every row of it
            // is read, this one included, ordered by ID. PrezziDue then keeps only the rows with a
            // nonzero ListinoId.
            var righePrezzi = LeggiRigheDue("SELECT (SELECT IdCloud FROM tabTipoListini WHERE IdListino = p.IdListino) AS ListinoId, p.* FROM PIZ_tabVariazioniPrezziExtra p " +
                "WHERE p.idVariazione = (SELECT idVariazione FROM PIZ_tabVariazioniPrezziExtra WHERE ID = @ID) ORDER BY p.ID", new { ID = dueKeyWrapper.IntKeys[0] });

            return Popola(new ArticoloPortingSave { PrezziDue = PIZTabCategoriePortingService.PrezziDue(righePrezzi.ToArray()) }, rigaDue);
        }

        public override ArticoloPortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public ArticoloPortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
