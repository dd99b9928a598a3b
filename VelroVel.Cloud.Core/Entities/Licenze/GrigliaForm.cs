/*
 * Places a field on a grid's form. The field belongs to a required grid and may point to a grid
 * column or an extra data item.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.DatoUlteriore;
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class GrigliaForm : BaseAziendaAnagraficaEntity
    {
        public virtual Griglia Griglia { get; set; }
        public long GrigliaId { get; set; }

        public virtual GrigliaColonna GrigliaColonna { get; set; }
        public Nullable<long> GrigliaColonnaId { get; set; }

        public virtual DatoUlteriore.DatoUlteriore DatoUlteriore { get; set; }
        public Nullable<long> DatoUlterioreId { get; set; }

        /// <summary>
        /// The row, column order and tab order are plain ints with no range checks here, so zero or
        /// negative values are stored as given.
        /// </summary>
        public int Riga { get; set; }
        public int OrdinamentoColonna { get; set; }
        public int OrdinamentoTab { get; set; }
        public GrigliaTabType GrigliaTabType { get; set; }
        public string GroupBox { get; set; }
        public string Tab { get; set; }
    }
}
