using System.Data;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Dto.Statistiche.Widget;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Statistiche.Query;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Statistiche
{
    /// <summary>
    /// Runs stored statistics queries. The business-hours range, the excluded document-cause ids,
    /// the ISO-week flag and the first day of the week are passed in on every call.
    /// </summary>
    public interface IQueryService : IBaseAziendaService<Query>
    {
        /// <summary>
        /// Esegue la query e resituisce solo un valore scalar
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parametriValoriQuery"></param>
        /// <param name="statisticheOrarioEsercizioDa"></param>
        /// <param name="statisticheOrarioEsercizioA"></param>
        /// <param name="statisticheEscludiTipoDocumentoCausaleDocumentoIds"></param>
        /// <param name="codiceStatistica"></param>
        /// <param name="aziendaIdCsv"></param>
        /// <param name="isNumeroSettimanaIso"></param>
        /// <param name="primoGiornoDellaSettimana"></param>
        /// <returns></returns>
        Task<decimal> ExecuteQueryScalarAsync(Query query, System.Collections.Generic.List<WidgetQueryParametroValore> parametriValoriQuery, string statisticheOrarioEsercizioDa, string statisticheOrarioEsercizioA,
        string statisticheEscludiTipoDocumentoCausaleDocumentoIds, bool isNumeroSettimanaIso, int primoGiornoDellaSettimana, string codiceStatistica = null, string aziendaIdCsv = null);

        /// <summary>
        /// Esegue la query e restituisce i risultati
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parametriValoriQuery"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="statisticheOrarioEsercizioDa"></param>
        /// <param name="statisticheOrarioEsercizioA"></param>
        /// <param name="statisticheEscludiTipoDocumentoCausaleDocumentoIds"></param>
        /// <param name="codiceStatistica"></param>
        /// <param name="aziendaIdCsv"></param>
        /// <param name="isNumeroSettimanaIso"></param>
        /// <param name="primoGiornoDellaSettimana"></param>
        /// <param name="isThrowException"></param>
        /// <returns></returns>
        Task<QueryResult<DataTable>> ExecuteQueryAsync(Query query, System.Collections.Generic.List<WidgetQueryParametroValore> parametriValoriQuery, int? page, int? pageSize,
        string statisticheOrarioEsercizioDa, string statisticheOrarioEsercizioA, string statisticheEscludiTipoDocumentoCausaleDocumentoIds,
        bool isNumeroSettimanaIso, int primoGiornoDellaSettimana, string codiceStatistica = null, string aziendaIdCsv = null, bool isThrowException = false);

        /// <summary>
        /// Esegue la query per creare un file excel
        /// </summary>
        /// <param name="queryDataInput"></param>
        /// <returns></returns>
        Task<QueryResult<DataTable>> ExecuteQueryAsync(QueryDataInput queryDataInput);

        /// <summary>
        /// Recupera una query dal suo codice
        /// </summary>
        /// <param name="codice"></param>
        /// <returns></returns>
        Task<Query> GetQueryByCodiceAsync(string codice);


        /// <summary>
        /// Duplica la statistica e turna la statistica duplicata
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<Query> DuplicaAsync(long id);
    }
}
