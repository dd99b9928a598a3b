/*
 * Defines a per-component grid option row that carries grid JSON for a required grid and
 * component. It also defines two plain carrier classes: one bundles grid and column option rows
 * together, and the other says which owner keys to reset for a component.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class GrigliaComponente : BaseAziendaOpzioneEntity
    {
        public GrigliaComponente()
        {
        }

        public string JsonForGrid { get; set; }

        public virtual Griglia Griglia { get; set; }
        public long GrigliaId { get; set; }

        public virtual Componente Componente { get; set; }
        public long ComponenteId { get; set; }


    }

    public class GrigliaComponenteObject
    {
        /// <summary>
        /// Both lists start empty, so a caller gets empty collections rather than null when nothing
        /// is supplied.
        /// </summary>
        public GrigliaComponenteObject()
        {
            GriglieComponenti = new List<GrigliaComponente>();
            GriglieColonneComponenti = new List<GrigliaColonnaComponente>();
        }

        public System.Collections.Generic.ICollection<GrigliaComponente> GriglieComponenti { get; set; }
        public System.Collections.Generic.ICollection<GrigliaColonnaComponente> GriglieColonneComponenti { get; set; }
    }

    /// <summary>
    /// Pairs each IsReset flag with the nullable id of the same suffix, all tied to one
    /// ComponenteId.
    /// </summary>
    public class GrigliaComponenteResetObject
    {
        public long ComponenteId { get; set; }
        public bool IsResetUtenteId { get; set; }
        public bool IsResetCassaId { get; set; }
        public bool IsResetGruppoAbilitativoId { get; set; }
        public System.Nullable<long> UtenteId { get; set; }
        public System.Nullable<long> CassaId { get; set; }
        public System.Nullable<long> GruppoAbilitativoId { get; set; }

    }



}
