/*
 * Save payload for one query parameter: name, position, SqlDbType and its filter save payloads.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;
using System.Collections.Generic;
using System.Data;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Query
{
    public class QueryParametroDtoSave : BaseEntityDtoSave
    {
        public QueryParametroDtoSave()
        {
            QueryParametroFiltriDtoSave = new HashSet<QueryParametroFiltroDtoSave>();

            // Each new instance gets a fresh Guid string as Codice, so parameters have distinct
            // codes before being stored. The setter lets a caller replace it with an existing
            // code.
            Codice = Guid.NewGuid().ToString();
        }

        public virtual ICollection<QueryParametroFiltroDtoSave> QueryParametroFiltriDtoSave { get; set; }

        //Dipendenze
        public long QueryId { get; set; }

        //Gestione Dati
        public int Posizione { get; set; }

        #region Combo

        public SqlDbType SqlDbType { get; set; }

        #endregion Combo

        public string NomeParametro { get; set; }

        public string Codice { get; set; }
    }
}
