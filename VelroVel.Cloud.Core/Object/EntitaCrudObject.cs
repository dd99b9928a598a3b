/*
 * Read-side view of one entity's CRUD flags, with the entity code, description and URI, and the
 * AziendaInserimentoId with its description.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class EntitaCrudObject
    {
        public long EntitaId { get; set; }
        public string EntitaCodice { get; set; }
        public string EntitaDescrizione { get; set; }
        public string EntitaUri { get; set; }

        public bool IsCreate { get; set; }
        public bool IsRead { get; set; }
        public bool IsUpdate { get; set; }
        public bool IsDelete { get; set; }
        public long? AziendaInserimentoId { get; set; }
        public string AziendaDescrizione { get; set; }

    }
}
