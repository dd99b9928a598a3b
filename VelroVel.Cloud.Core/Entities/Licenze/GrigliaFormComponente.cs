/*
 * Defines a per-component form-field option row and its reset descriptor. The row repeats
 * GrigliaForm's layout fields but hangs off a required Componente instead of a grid, and adds a
 * master-field flag.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.DatoUlteriore;
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class GrigliaFormComponenteResetObject
    {
        /// <summary>
        /// Required is placed on a long, which is never null, so the attribute alone accepts a
        /// missing value that arrives as zero.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public long ComponenteId { get; set; }
        public bool IsResetUtenteId { get; set; }
        public bool IsResetCassaId { get; set; }
        public bool IsResetGruppoAbilitativoId { get; set; }
        public Nullable<long> UtenteId { get; set; }
        public Nullable<long> CassaId { get; set; }
        public Nullable<long> GruppoAbilitativoId { get; set; }


    }

    public class GrigliaFormComponente : BaseAziendaOpzioneEntity
    {
        /// <summary>
        /// GrigliaColonnaId and DatoUlterioreId are both nullable, so a field may come from a
        /// column, an extra data item, or neither.
        /// </summary>
        public virtual GrigliaColonna GrigliaColonna { get; set; }
        public Nullable<long> GrigliaColonnaId { get; set; }

        public virtual DatoUlteriore.DatoUlteriore DatoUlteriore { get; set; }
        public Nullable<long> DatoUlterioreId { get; set; }

        public int Riga { get; set; }
        public int OrdinamentoColonna { get; set; }
        public int OrdinamentoTab { get; set; }
        public GrigliaTabType GrigliaTabType { get; set; }
        public string GroupBox { get; set; }
        public string Tab { get; set; }

        public virtual Componente Componente { get; set; }
        public long ComponenteId { get; set; }

        public Boolean IsMasterField { get; set; }

    }
}
