/*
 * Entity Entita with scalar settings and a collection of EntitaAcquisita rows. The constructor
 * seeds EntitaAcquisite with an empty HashSet, so code can add to it on a new instance without a
 * null check.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class Entita : BaseAziendaAnagraficaEntity
    {
        public Entita()
        {
            EntitaAcquisite = new HashSet<EntitaAcquisita>();
        }

        public string Uri { get; set; }
        public TipologiaEntitaType TipologiaEntitaType { get; set; }
        public GruppoEntitaType GruppoEntitaType { get; set; }
        public bool IsEntitaDistribuita { get; set; }
        public bool IsAbilitaChangeTracking { get; set; }
        /// <summary>
        /// OrdineChangeTracking is a plain int; nothing here keeps its values unique or in
        /// sequence.
        /// </summary>
        public int OrdineChangeTracking { get; set; }
        public TipologiaEntitaChangeTrackingType TipologiaEntitaChangeTrackingType { get; set; }
        public string EntitaNome { get; set; }
        public string SottoentitaNome { get; set; }
        public string SqlTableSchema { get; set; }
        public VisibilitaEntitaType VisibilitaEntitaType { get; set; }

        public virtual ICollection<EntitaAcquisita> EntitaAcquisite { get; set; }
    }
}
