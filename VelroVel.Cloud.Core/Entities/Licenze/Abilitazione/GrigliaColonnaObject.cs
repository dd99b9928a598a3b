/*
 * Serialises one grid column definition to JSON with camel-case keys. It covers the field, title,
 * format, filter and sort settings, visibility, width, ordering, aggregate and alignment, plus
 * IsMasterField and IsDatoUlteriore flags.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Entities.Licenze.Abilitazione
{
    public class GrigliaColonnaObject
    {
        /// <summary>
        /// These two ids have no JsonProperty attribute, so by default they serialise under their
        /// C# names, unlike the camel-case keys below.
        /// </summary>
        public long? GrigliaColonnaId { get; set; }
        public long? DatoUlterioreId { get; set; }

        [JsonProperty(PropertyName = "field")]
        public string Field { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        /// <summary>
        /// Format is typed object, so it can hold a plain format string or a richer structure.
        /// </summary>
        [JsonProperty(PropertyName = "format")]
        public object Format { get; set; }

        [JsonProperty(PropertyName = "filter")]
        public string Filter { get; set; }

        [JsonProperty(PropertyName = "filterable")]
        public bool IsFilterable { get; set; }

        /// <summary>
        /// IsSortable is typed object, not bool like the other Is flags, so the sortable key may
        /// carry true, false or another object.
        /// </summary>
        [JsonProperty(PropertyName = "sortable")]
        public object IsSortable { get; set; }

        [JsonProperty(PropertyName = "groupable")]
        public bool IsGroupable { get; set; }

        [JsonProperty(PropertyName = "editable")]
        public bool IsEditable { get; set; }

        /// <summary>
        /// Type and CustomType are separate strings, and nothing here ties one to the other.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "hidden")]
        public bool IsHidden { get; set; }

        [JsonProperty(PropertyName = "lockable")]
        public bool IsLockable { get; set; }

        /// <summary>
        /// Width is a string rather than a number, so any text passes through as it is.
        /// </summary>
        [JsonProperty(PropertyName = "width")]
        public string Width { get; set; }

        [JsonProperty(PropertyName = "orderType")]
        public string OrderType { get; set; }

        /// <summary>
        /// OrderIndex and ColumnPosition are nullable, so under Newtonsoft.Json's default settings
        /// an unset value serialises as null rather than 0.
        /// </summary>
        [JsonProperty(PropertyName = "orderIndex")]
        public int? OrderIndex { get; set; }

        [JsonProperty(PropertyName = "columnPosition")]
        public int? ColumnPosition { get; set; }

        [JsonProperty(PropertyName = "aggregate")]
        public string Aggregate { get; set; }

        [JsonProperty(PropertyName = "alignment")]
        public string Alignment { get; set; }

        [JsonProperty(PropertyName = "filterType")]
        public string FilterType { get; set; }

        [JsonProperty(PropertyName = "filterField")]
        public string FilterField { get; set; }

        [JsonProperty(PropertyName = "isMasterField")]
        public bool IsMasterField { get; set; }

        [JsonProperty(PropertyName = "isDatoUlteriore")]
        public bool IsDatoUlteriore { get; set; }

        [JsonProperty(PropertyName = "customType")]
        public string CustomType { get; set; }
    }
}
