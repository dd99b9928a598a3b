/*
 * Binds the generic people-count import contract to VemcountPayloadObject queries.
 */
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Object.ConteggioPersone;
using VelroVel.Cloud.Core.Services.NotificheApp;

namespace VelroVel.Cloud.Core.Services.ImportaConteggioPersone
{
    public interface IBaseVemcountImportaConteggioPersoneService : IBaseImportaConteggioPersoneService<VemcountPayloadObject>
    {
        /// <summary>
        /// Hides the base member of identical signature with new; a class with one public method of
        /// this signature implements both.
        /// </summary>
        new Task<ConteggioPersoneVemcountOpzioneObject> RecuperaOpzioniConValidazioneAsync(VemcountPayloadObject vemcountPayloadObject);
    }
}
