/*
 * Holds one string pair, Chiave and Valore, both null until set.
 */
namespace VelroVel.Cloud.Core.Object
{
    public class ChiaveValore
    {
        public string Chiave { get; set; }
        public string Valore { get; set; }
    }
}
