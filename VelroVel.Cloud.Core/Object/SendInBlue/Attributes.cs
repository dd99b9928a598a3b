using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.SendInBlue
{
    /// <summary>
    /// Wraps a list of Attribute under attributes, empty on construction.
    /// </summary>
    public class Attributes
    {
        public List<Attribute> attributes { get; set; } = new List<Attribute>();
    }
}
