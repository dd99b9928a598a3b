using VelroVel.Cloud.Core.Dto.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.RestClient.Base
{
    public partial class PortingDownloadRestService<TEntityDto, TEntityDtoSave>
    {
        /// <summary>
        /// Applica al database DUE una modifica del cloud: un inserimento o un aggiornamento scrive la riga dell'entità
        /// letta dal cloud e, se la sua chiave di raccordo non è quella della riga, la aggiorna online; una
        /// cancellazione toglie la riga. Senza servizio DUE la modifica è solo registrata.
        /// </summary>
        private void ExecuteAction(ChangeTrackingChangedTableObject changeTrackingChangedTableObject, BaseDownloadPortingService<TEntityDto> baseDownloadPortingService)
        {
            WriteDoubleLogInfo($"Tabella cloud: {changeTrackingChangedTableObject.TabellaZefiro}, Operazione: {changeTrackingChangedTableObject.SYS_CHANGE_OPERATION}, Id: {changeTrackingChangedTableObject.Id}");
            if (baseDownloadPortingService == null)
            {
                return;
            }

            if (changeTrackingChangedTableObject.SYS_CHANGE_OPERATION == "D")
            {
                baseDownloadPortingService.Delete(changeTrackingChangedTableObject.Id);
                return;
            }

            var entityDto = ExecuteGet(changeTrackingChangedTableObject);
            if (entityDto == null)
            {
                return;
            }

            var chiaveRaccordo = baseDownloadPortingService.InsertOrUpdate(changeTrackingChangedTableObject.Id, entityDto);
            if (entityDto.ChiaveRaccordo != chiaveRaccordo)
            {
                AggiornaChiaveRaccordoOnline(changeTrackingChangedTableObject.Id, entityDto, chiaveRaccordo);
            }
        }
    }
}
