/*
 * Defines the asynchronous contract for statistics: dashboard widget data, raw statistic tables,
 * report data and an analysis method with its own input and output objects, on top of the base
 * service it inherits for Statistica entities. Most widget methods share optional filters, such as
 * a date range or single date, an ambitoTemporale string and comma-separated id strings, all
 * defaulting to null so callers pass only what they need. The interface fixes only signatures and
 * return shapes, so how null filters are read is up to each implementation.
 */
using VelroVel.Cloud.Core.Dto.Statistiche.Widget;
using VelroVel.Cloud.Core.Dto.Statistiche.WidgetFatturato;
using VelroVel.Cloud.Core.Dto.Statistiche.WidgetVendutoFasciaOraria;
using VelroVel.Cloud.Core.Dto.Statistiche.WidgetVenditeAcquistiMese;
using VelroVel.Cloud.Core.Dto.Statistiche.WidgetVenditeProdotto;
using VelroVel.Cloud.Core.Dto.Statistiche.WidgetVenditeCategorie;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Statistiche;
using VelroVel.Cloud.Core.Services.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Object;

namespace VelroVel.Cloud.Core.Services.Statistiche
{
    public interface IStatisticaService : IBaseAziendaService<Statistica>
    {
        /// <summary>
        /// Unlike the other widget methods, filters arrive as a collection of query parameters for
        /// the statistic named by codiceStatistica rather than as fixed arguments.
        /// </summary>
        Task<WidgetDto> GetWidgetDataAsync(string codiceStatistica, IReadOnlyCollection<VelroVel.Cloud.Core.Dto.Statistiche.Widget.WidgetQueryParametro> valoriWhere, string aziendaIdCsv = null);
        Task<WidgetMultiDonutDto> GetWidgetMultiDonutDataAsync(string codiceStatistica,
                                                               DateTime? datanizio = null,
                                                               DateTime? dataFine = null,
                                                               string ambitoTemporale = null,
                                                               string aziendaIdCsv = null);
        /// <summary>
        /// isFidelity is the only boolean switch among the widget methods and defaults to false
        /// when omitted.
        /// </summary>
        Task<WidgetFatturatoDto> GetWidgetFatturatoDataAsync(DateTime? dataInizio = null, DateTime? dataFine = null, string ambitoTemporale = null, string aziendaIdCsv = null, bool isFidelity = false);
        Task<WidgetVenditeProdottoDto> GetWidgetVenditeProdottoDataAsync(DateTime? dataInizio = null, DateTime? dataFine = null, string ambitoTemporale = null, string aziendaIdCsv = null);
        Task<WidgetVendutoFasciaOrariaDto> GetWidgetVendutoPerFasciaOrariaDataAsync(DateTime? dataAnalisi = null, string ambitoTemporale = null, string aziendaIdCsv = null);
        /// <summary>
        /// Takes only a date range, with no ambitoTemporale and no aziendaIdCsv, unlike its
        /// neighbours.
        /// </summary>
        Task<WidgetVenditeAcquistiMeseDto> GetWidgetVenditeAcquistiMeseDataAsync(DateTime? dataInizio = null, DateTime? dataFine = null);
        /// <summary>
        /// Several methods here return WidgetVenditeProdottoDto, so one DTO shape carries results
        /// of different widgets and callers tell them apart only by the method called.
        /// </summary>
        Task<WidgetVenditeProdottoDto> GetWidgetVenditeProdottoTopCinqueDataAsync(string ambitoTemporale = null,
                                                                                  string aziendaIdCsv = null,
                                                                                  string categorieIdCsv = null);
        /// <summary>
        /// orarioDa and orarioA are strings, not TimeSpan, so their format is agreed between caller
        /// and implementation.
        /// </summary>
        Task<WidgetVenditeProdottoDto> GetWidgetCopertiTurnoDataAsync(string ambitoTemporale = null,
                                                                      string aziendaIdCsv = null,
                                                                      string saleIdCsv = null,
                                                                      string orarioDa = null,
                                                                      string orarioA = null);
        /// <summary>
        /// Wraps an untyped DataTable, so columns are resolved by name at runtime rather than
        /// through a DTO.
        /// </summary>
        Task<QueryResult<DataTable>> GetStatisticaAsync(StatisticaDataInput statisticaDataInput);
        Task<CalcolaPeriodoWidgetObject> GetCalcolaPeriodoWidgetAsync(DateTime? dataCompetenza = null);
        Task<WidgetVenditeProdottoDto> GetWidgetIncassoUtenteVenditaDataAsync(string ambitoTemporale = null, string aziendaIdCsv = null);
        Task<WidgetVenditeProdottoDto> GetWidgetVendutoPerCategorieDataAsync(string ambitoTemporale = null, string aziendaIdCsv = null, string categorieIdCsv = null);
        Task<WidgetVenditeProdottoDto> GetWidgetIncassoPerCasseDataAsync(string ambitoTemporale = null, string aziendaIdCsv = null, string casseIdCsv = null);
        Task<WidgetVenditeProdottoDto> GetWidgetIncassoPerCassiereConScontoDataAsync(string ambitoTemporale = null, string aziendaIdCsv = null);
        Task<List<ReportDataObject>> GetReportDataAsync(ReportDataInput reportDataInput);
        /// <summary>
        /// Returns object, so callers must cast or serialize the result themselves.
        /// </summary>
        Task<object> GetReportQueryDataAsync(ReportQueryDataInput reportQueryDataInput);
        /// <summary>
        /// Produces no result; both flags default to false when omitted.
        /// </summary>
        Task InsertDefaultQuery_for_ReportAsync(long statisticaId, bool isDistribuibile = false, bool isBloccato = false);
        /// <summary>
        /// Unlike GetWidgetVendutoPerFasciaOrariaDataAsync, both dates are required non-nullable
        /// values that bound a range instead of a single day.
        /// </summary>
        Task<WidgetVendutoFasciaOrariaDto> GetWidgetVendutoGiornalieroPerFasciaOrariaDataAsync(DateTime dataInizioAnalisi, DateTime dataFineAnalisi, string aziendaIdCsv = null);
        Task<List<AnalisiVendutoSuConsegnatoOutputObject>> AnalisiVendutoSuConsegnatoAsync(AnalisiVendutoSuConsegnatoInputObject analisiVendutoSuConsegnatoInputObject);
    }
}
