using System.ComponentModel.DataAnnotations;
using FwkEnumeratori = VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap
{
    public partial class Bootstrap
	{
		#region Public Properties

		/// <summary>
		/// Required, yet nullable, so a missing value fails validation instead of silently becoming
		/// zero.
		/// </summary>
		[Required]
		public long? AziendaIngressoId { get; set; }
		[Required]
		public long? GruppoAbilitativoId { get; set; }
		public string LinguaTagIETF { get; set; }
		/// <summary>
		/// Indica se la chiamata arriva da Api oppure WebApp che sono separate
		/// e i metodi invocati non sono a conoscenza l'uno dell'altro
		/// </summary>
		public bool IsCambioAzienda { get; set; } = false;

		/// <summary>
		/// Ritorna dati solo essenziali della licenza
		/// (licenze utenti e dettaglio licenze moduli completi)
		/// non ritorna ne` parametri (tabella ParametroApp), ne` widget
		/// utilizzato in fase di login per il primo richiamo
		/// </summary>
		public bool IsSenzaOpzioni { get; set; } = false;

		/// <summary>
		/// Utilizzato nella fase di attivazione nuova azienda e di login per il controllo del TKC
		/// </summary>
		public FwkEnumeratori.SoftwareType? SoftwareType { get; set; }

		#endregion
	}
}
