/*
 * A URL, optionally tied to a MessaggioAutomatico, owning a list of LinkDettaglio rows. The
 * constructor starts that list empty, so details can be added at once.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class Link : BaseAziendaAnagraficaEntity
    {
        public Link()
        {
            LinkDettagli = new List<LinkDettaglio>();
        }

        public virtual MessaggioAutomatico MessaggioAutomatico { get; set; }
        public long? MessaggioAutomaticoId { get; set; }

        public string Url { get; set; }

        public virtual ICollection<LinkDettaglio> LinkDettagli { get; set; }
    }
}
