/*
 * Carries one filter of a query parameter to readers: its label, name, tooltip, filter type,
 * optional numeric default, an optional linked query given by id and description, and its
 * validators; unlike the save shape, it holds no full QueryDto and sets no GUID Codice.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Query
{
    /// <summary>
    /// Read shape of a filter, with its validator set started empty.
    /// </summary>
    public class QueryParametroFiltroDto : BaseAziendaEntityDto
    {
        public QueryParametroFiltroDto()
        {
            // The validator set starts empty rather than null, so it can be enumerated without a
            // null check.
            QueryParametroFiltroValidatoriDto = new HashSet<QueryParametroFiltroValidatoreDto>();
        }

        //Combo
        public string QueryFiltroTipoTypeDescrizione { get; set; }

        public string QueryPerCaricareFiltroDescrizione { get; set; }

        //Campi per gestire lo zoom
        public string Codice { get; set; }

        //Dipendenze
        public long QueryParametroId { get; set; }

        //Gestione Dati
        public string Etichetta { get; set; }

        public string Nome { get; set; }

        //Dipendenze
        public long? QueryPerCaricareFiltroId { get; set; }

        #region Combo

        public QueryFiltroTipoType QueryFiltroTipoType { get; set; }

        #endregion Combo

        public decimal? DefaultInputNumber { get; set; }
        public string TooltipEtichetta { get; set; }

        public virtual ICollection<QueryParametroFiltroValidatoreDto> QueryParametroFiltroValidatoriDto { get; set; }
    }
}
