/*
 * Output object whose only content is a settable StoricoInvio entity reference.
 */
namespace VelroVel.Cloud.Core
{
    public class InviaNotificaUtenteObjectOutput
    {
        public VelroVel.Cloud.Core.Entities.Anagrafiche.StoricoInvio StoricoInvio { get; set; }
    }
}
