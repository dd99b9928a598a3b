/*
 * Save payload for one filter validator. The constructor seeds Codice with a new Guid string, so
 * each instance starts with its own code.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Query
{
    public class QueryParametroFiltroValidatoreDtoSave : BaseEntityDtoSave
    {
        public QueryParametroFiltroValidatoreDtoSave()
        {
            Codice = Guid.NewGuid().ToString();
        }

        //Dipendenze
        public long QueryParametroFiltroId { get; set; }

        //Gestione Dati
        public QueryFiltroValidatoreTipoType QueryFiltroValidatoreTipoType { get; set; }

        public string Messaggio { get; set; }

        public string Codice { get; set; } // 2021/03/25 Aggiunto per gestire zoom
    }
}
