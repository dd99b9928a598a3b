/*
 * Filter definition for one QueryParametro, with a label, a name, a tooltip, a QueryFiltroTipoType
 * and an optional numeric default. It may also name a Query used to load the filter. It owns a set
 * of validators, which the constructor starts empty.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Statistiche.Query
{
    public class QueryParametroFiltro : BaseAziendaCodiceEntity
    {
        public QueryParametroFiltro()
        {
            QueryParametroFiltroValidatori = new HashSet<QueryParametroFiltroValidatore>();
        }
        
        public virtual ICollection<QueryParametroFiltroValidatore> QueryParametroFiltroValidatori { get; set; }
        
        public virtual QueryParametro QueryParametro { get; set; }
        public long QueryParametroId { get; set; }
        
        public string Etichetta { get; set; }
        public string Nome { get; set; }
        
        /// <summary>
        /// Nullable link to another Query, separate from the Query that owns the parent parameter;
        /// null means no loading query.
        /// </summary>
        public virtual Query QueryPerCaricareFiltro { get; set; }
        public long? QueryPerCaricareFiltroId { get; set; }
        
        public QueryFiltroTipoType QueryFiltroTipoType { get; set; }
        /// <summary>
        /// Nullable, so a filter may have no numeric default.
        /// </summary>
        public decimal? DefaultInputNumber { get; set; }

        public string TooltipEtichetta { get; set; }
    }
}
