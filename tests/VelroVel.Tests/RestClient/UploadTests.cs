/*
 * Checks two upload behaviours through the CloudDiTest fixture. First, a full AllTables porting
 * run takes its table list from the AllTables_PortingTables configuration and keeps the configured
 * order. Second, the variant-level settings rest service turns down a setting row that is not a
 * variant level, returning false without issuing any request.
 */
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Tests.RestServices;
using Xunit;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Tests.RestClient
{
    /// <summary>
    /// L'upload: le tabelle del caricamento completo e le impostazioni che non sono livelli delle varianti.
    /// </summary>
    public class UploadTests
    {
        [Fact]
        public void FullUpload_WalksTheTablesOfAllTablesPortingTables_InTheirOrder()
        {
            using (var cloud = new CloudDiTest())
            {
                // The TableConfig is replaced as a whole, so only these two tables exist; the
                // assertion expects tabClienti then tabArticoli, the configured order rather than
                // a sorted one.
                cloud.OptionManagerIdentifier.TableConfig = new TableConfig
                {
                    AllTables_PortingTables = { new PortingTableDue { TabellaDUE = "tabClienti" }, new PortingTableDue { TabellaDUE = "tabArticoli" } }
                };

                var tabelle = new ChangeTrackingPortingService(cloud.OptionManagerIdentifier).GetChangededTables(CloudPortingType.AllTables);

                Assert.Equal(new[] { "tabClienti", "tabArticoli" }, tabelle.Select(x => x.TabellaDue));
            }
        }

        [Fact]
        public void VariantLevel_IsNotSentForAnotherSetting()
        {
            using (var cloud = new CloudDiTest())
            using (var databaseDue = new DatabaseDueVuoto())
            {
                // The row registered under this query fragment has Codice RagioneSociale, a
                // company-name setting and not a variant level, so the service finds nothing to
                // send for key 7.
                databaseDue.Righe["FROM tabImpostazioni t"] = new Dictionary<string, string> { { "Codice", "RagioneSociale" }, { "Descrizione", "Negozio" } };
                // Pointing the Due database DataSource at databaseDue's DataSource is what makes
                // the rest service read the row above.
                cloud.OptionManagerIdentifier.Config.Due.Database.DataSource = databaseDue.DataSource;

                var inviata = new TabImpostazioniVarianteProdottoLivelloPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier)
                    .ExecutePost(new DueKeyWrapper { IntKeys = new[] { 7 } });

                // False together with an empty Richieste means the row was dropped before any HTTP
                // call, not refused by the cloud.
                Assert.False(inviata);
                Assert.Empty(cloud.Richieste);
            }
        }
    }
}
