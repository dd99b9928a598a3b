using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le destinazioni dei clienti (tabDestinazioni), indirizzi dei soggetti nel cloud.
    /// </summary>
    public class TabDestinazioniPortingService : BaseUploadPortingService<SoggettoIndirizzoDtoSave, SoggettoIndirizzoDtoSave, SoggettoIndirizzoDto>
    {
        public TabDestinazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDestinazioni";

        protected override string[] ChiaviTabellaDue => new[] { "idDestinazione" };

        /// <summary>
        /// Toglie l'IdCloud alla destinazione che l'entità cloud non ha più.
        /// </summary>
        public void AggiornaIdCloudDueToNull(long idDestinazione)
        {
            AggiornaIdCloudDueToNull(new DueKeyWrapper { IntKeys = new[] { (int)idDestinazione } });
        }
    }
}
