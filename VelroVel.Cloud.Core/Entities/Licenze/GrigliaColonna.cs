/*
 * Stores one column of a required parent grid, with separate JSON for grid and form use and flags
 * saying whether it appears in either.
 */
using VelroVel.Cloud.Core.Entities.Base;
using Newtonsoft.Json;
using System;




namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class GrigliaColonna : BaseAziendaAnagraficaEntity
    {
        public virtual Griglia Griglia { get; set; }
        public long GrigliaId { get; set; }

        public string JsonForGrid { get; set; }
        public string JsonForForm { get; set; }

        public Boolean IsGridColumn { get; set; }
        public Boolean IsFormColumn { get; set; }


    }
}
