/*
 * Declares an empty class with no members, so it holds no data.
 */
namespace VelroVel.Cloud.Core.Object.EmailAutomazione
{
    public class ImpostazioniInvioEmailAutomazioneOpzioneObject
    {
    }
}
