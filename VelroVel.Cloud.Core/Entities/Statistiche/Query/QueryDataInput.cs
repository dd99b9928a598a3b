/*
 * Request to run one Query by id, with parameter values and optional paging; null Page or PageSize
 * means no value was given.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VelroVel.Cloud.Core.Dto.Statistiche.Widget;

namespace VelroVel.Cloud.Core.Entities.Statistiche.Query
{
    public class QueryDataInput
    {
        /// <summary>
        /// Checked by data-annotation validation.
        /// </summary>
        [Required]
        public long QueryId { get; set; }
        
        public List<WidgetQueryParametroValore> ParametriValori { get; set; }
        public int? Page { get; set; }
        public int? PageSize { get; set; }
    }
}
