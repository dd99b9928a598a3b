using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Porting.RestClient.Portale
{
    /// <summary>
    /// Carries a list of query strings together with a timeout value as plain settable properties.
    /// </summary>
    public class DueQueryUpdateObject
    {
        public DueQueryUpdateObject()
        {
        }
        public List<String> Query { get; set; }

        public int Timeout { get; set; }
    }
}
