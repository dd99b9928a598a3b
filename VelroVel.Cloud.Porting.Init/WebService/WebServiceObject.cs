/*
 * Holds four independent, settable string values as a plain data carrier, with no validation,
 * defaults or behaviour of its own.
 */
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services;
using VelroVel.Cloud.Porting.Services.ORM;
using VelroVel.Cloud.Porting.Init.WebService;

namespace VelroVel.Cloud.Porting.Init.WebService
{
    public class WebServiceObject
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string EndpointName { get; set; }
        /// <summary>
        /// Each property stays null until it is assigned, and nothing here checks the values or
        /// ties them together.
        /// </summary>
        public string EndpointAddress { get; set; }
    }
}
