/*
 * Validator tied to one QueryParametroFiltro by a required key, giving the validator kind and its
 * Messaggio text.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Statistiche.Query
{
    public class QueryParametroFiltroValidatore : BaseAziendaCodiceEntity
    {
        public virtual QueryParametroFiltro QueryParametroFiltro { get; set; }
        public long QueryParametroFiltroId { get; set; }

        public QueryFiltroValidatoreTipoType QueryFiltroValidatoreTipoType { get; set; }
        
        public string Messaggio { get; set; }
    }
}
