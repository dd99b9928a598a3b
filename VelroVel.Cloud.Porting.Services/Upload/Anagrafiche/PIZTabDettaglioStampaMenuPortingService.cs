/*
 * Uploads the menu-of-the-day details, keyed on idDettaglio. The SQL columns bring in the cloud
 * ids of the menu header, of the dish's product and article, and of the company currency.
 * FromDbToDtoInsert then builds the detail DTO and hands it, with the row, to Popola. Rows whose
 * header is among the menu-page headers are dropped, and every conversion entry point goes through
 * that insert path.
 */
using System;
using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneDettaglio;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I dettagli dei menu del giorno (PIZ_tabDettaglioStampaMenu): la pietanza del dettaglio, con il suo prodotto, il
    /// suo articolo e il formato DUE da cui il rest service trova il prodotto del formato. I dettagli delle pagine menu
    /// non si caricano, come le loro testate.
    /// </summary>
    public class PIZTabDettaglioStampaMenuPortingService : BaseUploadPortingService<MenuRistorazioneDettaglioPortingSave, MenuRistorazioneDettaglioPortingSave, MenuRistorazioneDettaglioPorting>
    {
        public PIZTabDettaglioStampaMenuPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabDettaglioStampaMenu";

        protected override string[] ChiaviTabellaDue => new[] { "idDettaglio" };

        /// <summary>
        /// IdCloudArticolo has no ISNULL, so a missing dish leaves it null, unlike ProdottoId and
        /// MenuRistorazioneId, which become 0. ValutaId takes the currency code stored under
        /// 'ValutaAziendale' in tabImpostazioni and returns its tabValute cloud id, or 0.
        /// </summary>
        protected override string ColonneDto =>
            "ISNULL((SELECT IdCloud FROM PIZ_tabTestateStampaMenu WHERE idTestata = t.idTestata), 0) AS MenuRistorazioneId, " +
            "ISNULL((SELECT IdCloudProdotto FROM PIZ_tabPietanze WHERE idPietanza = t.idPietanza), 0) AS ProdottoId, " +
            "(SELECT IdCloud FROM PIZ_tabPietanze WHERE idPietanza = t.idPietanza) AS IdCloudArticolo, " +
            "ISNULL((SELECT IdCloud FROM tabValute WHERE Valuta = (SELECT TOP 1 Valore FROM tabImpostazioni WHERE descrizione = 'ValutaAziendale')), 0) AS ValutaId";

        public override MenuRistorazioneDettaglioPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, MenuRistorazioneDettaglioPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // && binds tighter than ||, so null is returned for a missing row, or when idTestata
            // reads as an int listed in MenuPagineTestateIds. A row without idTestata is kept, and
            // so is any row when there is no option manager or no id list.
            if (rigaDue == null || (int?)rigaDue.GetValue("idTestata", StringComparison.OrdinalIgnoreCase) is int idTestata && (_optionManagerIdentifier?.MenuPagineTestateIds?.Contains(idTestata) ?? false))
            {
                return null;
            }

            return Popola(new MenuRistorazioneDettaglioPortingSave
            {
                MenuRistorazioneDettaglioDtoSave = FromRigaDue<MenuRistorazioneDettaglioDtoSave>(rigaDue, entityDto?.MenuRistorazioneDettaglioDto)
            }, rigaDue);
        }

        public override MenuRistorazioneDettaglioPortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, MenuRistorazioneDettaglioPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public MenuRistorazioneDettaglioPortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, MenuRistorazioneDettaglioPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public MenuRistorazioneDettaglioPortingSave FromDbToDtoUpdateAlternative(DueKeyWrapper dueKeyWrapper, MenuRistorazioneDettaglioPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
