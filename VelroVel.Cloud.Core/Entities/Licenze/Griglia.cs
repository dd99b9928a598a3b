/*
 * Defines a grid record with JSON for its grid, an optional link to an Entita, a form-design flag,
 * and its child columns and form entries.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Licenze
{



    public class Griglia : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Both collections start empty, so callers can add to them without first checking for
        /// null.
        /// </summary>
        public Griglia()
        {
            GriglieColonne = new HashSet<GrigliaColonna>();
            GriglieForms = new HashSet<GrigliaForm>();
        }
        public string JsonForGrid { get; set; }


        public virtual Entita Entita { get; set; }
        public long? EntitaId { get; set; }

        public bool IsAbilitaProgettaForm { get; set; }
        
        public virtual ICollection<GrigliaColonna> GriglieColonne { get; set; }
        public virtual ICollection<GrigliaForm> GriglieForms { get; set; }

    }
}
