/*
 * Declares the contract for GruppoAbilitativo entities, scoped by company through
 * IBaseAziendaService. It adds a read and a write of entity permissions, plus a copy operation
 * between two groups.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Abilitazione
{
	public interface IGruppoAbilitativoService : IBaseAziendaService<GruppoAbilitativo>
	{
		/// <summary>
		/// * Get lista Entita con gruppo abilitativo associato
		/// * */
		Task<List<EntitaCrudObject>> GetPermessiEntitaAsync(long gruppoAbilitativoId);

		/// <summary>
		/// * Cancellazione e inserimento gruppoAbilitativo entita
		/// * */
		Task CancellaInserisciPermessiEntitaAsync(EntitaCrudInputObject entitaCrudInputObject);

		/// <summary>
		/// Takes three non-nullable long ids: gruppoAbilitativoLetturaId,
		/// gruppoAbilitativoScritturaId and aziendaAnagraficheId.
		/// </summary>
		Task IncollaGruppoAbilitativoAsync(long gruppoAbilitativoLetturaId, long gruppoAbilitativoScritturaId, long aziendaAnagraficheId);
	}
}
