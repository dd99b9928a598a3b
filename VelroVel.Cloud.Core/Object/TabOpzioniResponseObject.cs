/*
 * Returns three lists of Entities.Due types, TabOpzioni, TabOpzioniDescrizione and
 * TabOpzioniNonClonabili, all created empty in the constructor so callers can add to them at once.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class TabOpzioniResponseObject
    {
        public TabOpzioniResponseObject()
        {
            // The Entities.Due names resolve through the enclosing VelroVel.Cloud.Core namespace,
            // since no using directive imports them.
            TabOpzioni = new List<Entities.Due.TabOpzioni>();
            TabOpzioniDescrizione = new List<Entities.Due.TabOpzioniDescrizione>();
            TabOpzioniNonClonabili = new List<Entities.Due.TabOpzioniNonClonabili>();
        }
  
        public List<Entities.Due.TabOpzioni> TabOpzioni { get; set; }

        public List<Entities.Due.TabOpzioniDescrizione> TabOpzioniDescrizione { get; set; }        
        public List<Entities.Due.TabOpzioniNonClonabili> TabOpzioniNonClonabili { get; set; }
    }
}
