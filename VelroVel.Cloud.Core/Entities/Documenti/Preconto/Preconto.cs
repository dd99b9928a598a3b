using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Documenti.Base;

namespace VelroVel.Cloud.Core.Entities.Documenti.Preconto
{
    /// <summary>
    /// Entità per la testata del preconto
    /// </summary>
    public class Preconto : BaseTestataDocumentoEntity
    {
        #region Constructors

        /// <summary>
        /// Runs the base header constructor before the child collections are created.
        /// </summary>
        public Preconto() : base()
        {
            // All four child collections start empty rather than null. This lets a new pre-bill
            // take rows, payments, costs and collections before its first save, and lets code loop
            // over them without null checks.
            PrecontoDettagli = new HashSet<PrecontoDettaglio>();
            PrecontoPagamenti = new HashSet<PrecontoPagamento>();
            PrecontoSpese = new HashSet<PrecontoSpesa>();
            // The property is named in the singular like the entity type but holds many
            // collections; its name is what the incasso rows map to, so renaming it changes the
            // mapping.
            PrecontoIncasso = new HashSet<PrecontoIncasso>();
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Comanda mini
        /// </summary>
        public virtual MiniComanda.MiniComanda MiniComanda { get; set; }

        /// <summary>
        /// Id di Comanda mini
        /// </summary>
        public long? MiniComandaId { get; set; }

        /// <summary>
        /// Per esporre il preconto in asporto
        /// True --> Asporto
        /// False --> Porto al tavolo
        /// </summary>
        public bool IsAsporto { get; set; }

        /// <summary>
        /// Memorizza l'utm presente nell'url del widget mini comanda
        /// </summary>
        public string TagUtm { get; set; }


        /// <summary>
        /// Dettagli di Preconto
        /// </summary>
        public virtual ICollection<PrecontoDettaglio> PrecontoDettagli { get; set; }

        /// <summary>
        /// Pagamento del Preconto
        /// </summary>
        public virtual ICollection<PrecontoPagamento> PrecontoPagamenti { get; set; }

        /// <summary>
        /// PrecontoSpese del Preconto
        /// </summary>
        public virtual ICollection<PrecontoSpesa> PrecontoSpese { get; set; }

        /// <summary>
        /// PrecontoIncasso del Preconto
        /// </summary>
        public virtual ICollection<PrecontoIncasso> PrecontoIncasso { get; set; }

        #endregion Properties
    }
}
