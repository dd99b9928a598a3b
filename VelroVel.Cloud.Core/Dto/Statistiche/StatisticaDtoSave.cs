/*
 * Save payload for a statistic: scalar fields and enum settings, plus a child collection of query
 * links that the constructor creates empty so callers can add to it at once.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using FwkEnumeratori = VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Statistiche
{
	public partial class StatisticaDtoSave : BaseEntityDtoSave
	{
		#region Virtual Navigation Properties

		/// <summary>
		/// The constructor uses a HashSet, so adding the same StatisticaQueryDtoSave instance twice
		/// keeps a single entry and enumeration order is not defined. Any ordering of the queries
		/// has to come from data on the items, such as their Ordinamento.
		/// </summary>
		public StatisticaDtoSave() {
			StatisticheQueryDtoSave = new HashSet<StatisticaQueryDtoSave>();
		}
		public virtual ICollection<StatisticaQueryDtoSave> StatisticheQueryDtoSave { get; set; }

		#endregion

		#region Public Properties		
		public string Codice { get; set; }
		public string Descrizione { get; set; }
		public string Titolo { get; set; }
		public string Uri { get; set; }
		public string SqlFunctionName { get; set; }
		/// <summary>
		/// The enum fields are non-nullable, so an unset one holds the enum's default value rather
		/// than null.
		/// </summary>
		public FwkEnumeratori.StatisticaType StatisticaType { get; set; }
		public long? CategoriaStatisticaId { get; set; }
		public FwkEnumeratori.StatisticaAmbitoTemporaleType StatisticaAmbitoTemporaleType { get; set; }
		public FwkEnumeratori.StatisticaDisponibilitaDatiType StatisticaDisponibilitaDatiType { get; set; }
		public long? StatisticaPadreId { get; set; }
		public bool IsUtilizzaFasceOrarie { get; set; }
		public FwkEnumeratori.ReportSelezioneType ReportSelezioneType { get; set; }
		public FwkEnumeratori.ReportDoveVisualizzarloType ReportDoveVisualizzarloType { get; set; }
		public FwkEnumeratori.ReportDoveVisualizzarloTipoAziendaType ReportDoveVisualizzarloTipoAziendaType { get; set; }
		#endregion
	}
}
