/*
 * Describes one field of a form: the grid form and row it belongs to, and its tab, group box and
 * column ordering. It also carries display metadata such as label, input type and placeholder, its
 * enum or IsDatoUlteriore binding, and a list of validation strings.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze.Abilitazione
{
    public class FormColonnaObject
    {
        public FormColonnaObject()
        {
            Validations = new List<string>();
        }

        public long GrigliaFormId { get; set; }
        public string GrigliaFormCodice { get; set; }
        public string GrigliaFormDescrizione { get; set; }
        public int Riga { get; set; }
        public long? DatoUlterioreId { get; set; }
        public long? GrigliaColonnaId { get; set; }
        public bool IsMasterField { get; set; }
        public string Tab { get; set; }
        public int OrdinamentoTab { get; set; }
        /// <summary>
        /// GrigliaTabTypeDescrizione is a separate stored string, not derived from GrigliaTabType,
        /// so the two must be set together.
        /// </summary>
        public GrigliaTabType GrigliaTabType { get; set; }
        public string GrigliaTabTypeDescrizione { get; set; }
        public string GroupBox { get; set; }
        public int OrdinamentoColonna { get; set; }
        public string Type { get; set; }
        public string Label { get; set; }
        public string InputType { get; set; }
        public string Placeholder { get; set; }
        /// <summary>
        /// Flags are paired with detail fields: IsEnumerator with EnumeratorName, and
        /// IsDatoUlteriore with DatoUlterioreType and DatoUlterioreId. Nothing in this class keeps
        /// each pair consistent.
        /// </summary>
        public bool IsEnumerator { get; set; }
        public string EnumeratorName { get; set; }
        public string Name { get; set; }
        public string Uri { get; set; }
        public string ControlName { get; set; }
        public bool IsDatoUlteriore { get; set; }
        public DatoUlterioreType? DatoUlterioreType { get; set; }

        /// <summary>
        /// Validations starts empty and holds plain strings.
        /// </summary>
        public ICollection<string> Validations { get; set; }
    }
}
