/*
 * Declares an empty class with no members, so it holds no data.
 */
namespace VelroVel.Cloud.Core.Object.ConteggioPersone
{
    public class ConteggioPersoneVemcountOpzioneObject
    {
    }
}
