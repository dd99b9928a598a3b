/*
 * Save payload for one filter on a query parameter. It holds label, name, tooltip, filter type, an
 * optional default number, an optional query reference and the filter's validators.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Query
{
    public class QueryParametroFiltroDtoSave : BaseEntityDtoSave
    {
        public QueryParametroFiltroDtoSave()
        {
            QueryParametroFiltroValidatoriDtoSave = new HashSet<QueryParametroFiltroValidatoreDtoSave>();

            // As in the other save payloads here, Codice is seeded with a new Guid string for each
            // instance.
            Codice = Guid.NewGuid().ToString();
        }

        public virtual ICollection<QueryParametroFiltroValidatoreDtoSave> QueryParametroFiltroValidatoriDtoSave { get; set; }

        //Dipendenze
        public long QueryParametroId { get; set; }

        //Gestione Dati
        public string Etichetta { get; set; }

        public string Nome { get; set; }

        /// <summary>
        /// Holds the referenced query as an object, while QueryPerCaricareFiltroId below holds its
        /// nullable id.
        /// </summary>
        public virtual QueryDto QueryPerCaricareFiltroDto { get; set; }

        //Dipendenze
        public long? QueryPerCaricareFiltroId { get; set; }

        /// <summary>
        /// Nullable, so a filter may have no default number.
        /// </summary>
        public decimal? DefaultInputNumber { get; set; }
        public string TooltipEtichetta { get; set; }

        #region Combo

        public QueryFiltroTipoType QueryFiltroTipoType { get; set; }

        #endregion Combo

        public string Codice { get; set; } // 2021/01/23 Aggiunto per nuova gestione QueryParametroSetting
    }
}
