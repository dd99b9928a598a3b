/*
 * A company node in a tree: AziendeOperative holds child nodes of the same type, each with its own
 * Livello. The constructor makes the child list empty, so a leaf has an empty list rather than
 * null and a walk can recurse until it reaches one.
 */
using System.Collections.Generic;
using FwkEnumeratori = VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Abilitazione.UtenteInfo
{
    public partial class UtenteInfoAzienda
    {
        #region Public Properties
        public long Id { get; set; }
        public int Livello { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public FwkEnumeratori.AziendaType AziendaType { get; set; }
        public string AziendaTypeDescrizione { get; set; }
        #endregion

        #region Navigational Properties
        public virtual ICollection<UtenteInfoAzienda> AziendeOperative { get; set; }
        #endregion Navigational Properties

        #region Constructors
        public UtenteInfoAzienda() {
            AziendeOperative = new List<UtenteInfoAzienda>();
        }
        #endregion Constructors
    }
}
