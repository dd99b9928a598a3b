/*
 * Exercises two restaurant (PIZ_) rest services with delete change-tracking rows. A table keyed by
 * two ints must produce a DELETE whose chiaveRaccordo lists both key names and values in order. An
 * extra-price delete whose variation cannot be resolved must produce no request at all.
 */
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using Xunit;

namespace VelroVel.Tests.RestServices
{
    /// <summary>
    /// Le tabelle della ristorazione (PIZ_), attraverso i rest service come li costruisce ChangeTrackingUpload.
    /// </summary>
    public class RistorazioneTests
    {
        [Fact]
        public void Delete_OfATwoKeyTable_SendsTheChiaveRaccordoOfBothKeys()
        {
            using (var cloud = new CloudDiTest())
            {
                // IntKeys 3 and 7 map to idTestataMenu and idGruppoCategoria in that order, giving
                // PIZ_tabRegoleMenu.idTestataMenu:3.idGruppoCategoria:7.
                new PIZTabRegoleMenuPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("PIZ_tabRegoleMenu",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" }, new DueKeyWrapper { IntKeys = new[] { 3, 7 } });

                Assert.Equal(new[] { "DELETE /api/MenusRistorazioneRegole?chiaveRaccordo=PIZ_tabRegoleMenu.idTestataMenu:3.idGruppoCategoria:7" }, cloud.Richieste);
            }
        }

        [Fact]
        public void ExtraPriceDelete_WhoseVariationIsNoLongerKnown_IsDiscardedWithoutRequests()
        {
            using (var cloud = new CloudDiTest())
            {
                new PIZTabVariazioniPrezziExtraPortingRestService(cloud.Inizializzazione, cloud.OptionManagerIdentifier).ExecuteAction("PIZ_tabVariazioniPrezziExtra",
                    new BaseChangeTracking { SYS_CHANGE_OPERATION = "D" }, new DueKeyWrapper { IntKeys = new[] { 5 } });

                // Nothing in this test makes variation 5 known, so the delete is expected to be
                // dropped silently rather than sent.
                Assert.Empty(cloud.Richieste);
            }
        }
    }
}
