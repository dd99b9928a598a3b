/*
 * Five string properties with lowercase and snake-case names; the class name Attribute hides
 * System.Attribute inside this namespace.
 */
namespace VelroVel.Cloud.Core.Object.SendInBlue
{
    public class Attribute
    {
        public string name { get; set; }
        public string category { get; set; }
        public string type { get; set; }
        public string calculatedValue { get; set; }
        public string field_key { get; set; }
    }
}
