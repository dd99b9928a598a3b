/*
 * Recipient list of a given context and type, with an active flag, consent flags per channel, a
 * phone type, and two child collections: explicit recipient details and filter rows.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche;

public class ListaDestinatario : BaseAziendaAnagraficaEntity
{
    public MessaggioAutomaticoContestoType MessaggioAutomaticoContestoType { get; set; }
    public ListaDestinatarioTipoType ListaDestinatarioTipoType { get; set; }
    public bool IsAttivo { get; set; }
    public bool IsConsensoNotifiche { get; set; }
    public bool IsConsensoEmail { get; set; }
    public bool IsConsensoSms { get; set; }
    public TelefonoType TelefonoType { get; set; }
    public bool IsConsentiDestinazioni { get; set; }
    public bool IsConsentiSoggettiLegami { get; set; }

    public virtual ICollection<ListaDestinatarioDettaglio> ListaDestinatarioDettagli { get; set; }
    public virtual ICollection<ListaDestinatarioFiltro> ListaDestinatarioFiltri { get; set; }

    /// <summary>
    /// Starts both collections as empty HashSets, so callers can add details or filters to a new
    /// list without a null check.
    /// </summary>
    public ListaDestinatario()
    {
        ListaDestinatarioDettagli = new HashSet<ListaDestinatarioDettaglio>();
        ListaDestinatarioFiltri = new HashSet<ListaDestinatarioFiltro>();
    }
}
