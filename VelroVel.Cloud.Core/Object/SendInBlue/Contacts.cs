/*
 * Wraps a contacts list of Contact, created empty on construction.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.SendInBlue
{
    public class Contacts
    {
        public List<Contact> contacts { get; set; } = new List<Contact>();
    }
}
