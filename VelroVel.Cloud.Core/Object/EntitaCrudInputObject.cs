/*
 * Input that assigns create, read, update and delete flags per entity id to one
 * GruppoAbilitativoId, each entry optionally carrying an AziendaInserimentoId.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class EntitaCrudInputObject
    {
        /// <summary>
        /// The insert list starts empty, so entries can be added without a null check.
        /// </summary>
        public EntitaCrudInputObject()
        {
            EntitaCrudInserts = new List<EntitaCrudInsertObject>();
        }

        public long GruppoAbilitativoId { get; set; }
        public List<EntitaCrudInsertObject> EntitaCrudInserts { get; set; }
    }

    public class EntitaCrudInsertObject
    {
        public long EntitaId { get; set; }
        public bool IsCreate { get; set; }
        public bool IsRead { get; set; }
        public bool IsUpdate { get; set; }
        public bool IsDelete { get; set; }
        public long? AziendaInserimentoId { get; set; }
    }
}
