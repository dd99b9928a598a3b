/*
 * Base data-transfer shapes: BaseEntityDto holds the audit, state and link fields shared by entity
 * DTOs, BaseAziendaEntityDto adds the owning company, and QueryResultDto<T> wraps one query's rows
 * together with totals, aggregates, groups, distinct values and chart data. The types only hold
 * data; no member computes or checks anything.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Base
{
    public class BaseEntityDto
    {
        /// <summary>
        /// Nullable, so a DTO that has not been saved yet can carry no Id; the other numeric fields
        /// here default to zero.
        /// </summary>
        public long? Id { get; set; }
        public int Peso { get; set; }
        public DateTime DataCreaz { get; set; }
        public DateTime? DataMod { get; set; }
        public DateTime? DataEliminazione { get; set; }
        public string UsernameCreaz { get; set; }
        public string UsernameMod { get; set; }
        /// <summary>
        /// This is the only flag with an initializer: a new DTO starts visible, while the other
        /// flags start false.
        /// </summary>
        public bool IsVisibile { get; set; } = true;
        public bool IsEliminato { get; set; }
        public bool IsBloccato { get; set; }
        public bool IsDistribuibile { get; set; }
        public string ChiaveRaccordo { get; set; }

        public string UtenteRaccordo { get; set; }

        public byte[] RowVersion { get; set; }

        public bool IsEsclusivoRistorazione { get; set; }
        public bool IsEsclusivoRetail { get; set; }

        /// <summary>
        /// I dati ulteriori dovrebbero avere una struttura fissa che è riferibile agli oggetti presenti in 
        /// VelroVel.Cloud.Core/Object/DatoUlteriore
        /// </summary>
        public object DatiUlteriori { get; set; }
    }

    public class BaseAziendaEntityDto : BaseEntityDto
    {
        public string AziendaDescrizione { get; set; }
        public string AziendaDescrizioneAziendeNegozio { get; set; }
        public long AziendaId { get; set; }
    }

    public class QueryResultDto<T>
    {
        public string Label { get; set; }
        public List<Core.Object.ChiaveValore> CampiPivot { get; set; }
        /// <summary>
        /// Set on its own and not derived from Items, so it need not equal the number of elements
        /// in Items.
        /// </summary>
        public int TotalItems { get; set; }
        public IEnumerable<T> Items { get; set; }
        public IEnumerable<object> AllItems { get; set; }
        public ICollection<Entities.Base.AggregateResult> Aggregates { get; set; }
        public ICollection<Entities.Base.KendoGroupingResult> KendoGroups { get; set; }
        public ICollection<Entities.Base.DistinctResult> Distincts { get; set; }
        public Entities.Base.Chart.CircularChart.CircularChart CircuralChart { get; set; }
        public Entities.Base.Chart.CategoricalChart.CategoricalChart CategoricalChart { get; set; }
    }
}
