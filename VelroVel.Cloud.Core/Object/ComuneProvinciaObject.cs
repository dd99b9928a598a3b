/*
 * Bundles a Comune entity with Provincia and Stato entities in one result.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class ComuneProvinciaObject
    {
        public Comune Comune { get; set; }
        public Provincia Provincia { get; set; }
        public Stato Stato { get; set; }
    }
}
