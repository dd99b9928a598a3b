/*
 * Read model of one query parameter: its name, position and System.Data SqlDbType, a text for the
 * type combo, and the filters attached to it.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System.Collections.Generic;
using System.Data;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Query
{
    public class QueryParametroDto : BaseAziendaEntityDto
    {
        public QueryParametroDto()
        {
            // Filters start as an empty set rather than null.
            QueryParametroFiltriDto = new HashSet<QueryParametroFiltroDto>();
        }

        //Combo
        public string SqlDbTypeDescrizione { get; set; }

        public virtual ICollection<QueryParametroFiltroDto> QueryParametroFiltriDto { get; set; }

        //Dipendenze
        public long QueryId { get; set; }

        //Gestione Dati
        public int Posizione { get; set; }

        #region Combo

        public SqlDbType SqlDbType { get; set; }

        #endregion Combo

        public string NomeParametro { get; set; }
    }
}
