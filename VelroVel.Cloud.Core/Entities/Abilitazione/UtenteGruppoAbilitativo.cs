/*
 * Links a user to a permission group and is built on BaseAziendaEntity. Both ids are non-nullable
 * longs, so neither link can be null, and an unset id reads as 0.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public partial class UtenteGruppoAbilitativo : BaseAziendaEntity
    {
		#region Virtual Navigation Properties

		public virtual Utente Utente { get; set; }
		public long UtenteId { get; set; }

		public virtual GruppoAbilitativo GruppoAbilitativo { get; set; }
		public long GruppoAbilitativoId { get; set; }

		#endregion
	}
}
