/*
 * Holds an Email, a Descrizione and a non-nullable long Id.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class UtenteObject
    {
        public string Email { get; set; }

        public string Descrizione { get; set; }

        public long Id { get; set; }
    }
}
