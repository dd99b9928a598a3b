/*
 * Carries one report definition for reading. It has the same fields as the save DTO, plus
 * flattened labels for the related category, parent and enum values. Its query links sit in a set
 * that the constructor creates empty.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Base;
using FwkEnumeratori = VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Statistiche
{
	public partial class StatisticaDto : BaseAziendaEntityDto
	{
		#region Virtual Navigation Properties

		/// <summary>
		/// Query set starts empty, matching the save shape.
		/// </summary>
		public StatisticaDto() {
			StatisticheQueryDto = new HashSet<StatisticaQueryDto>();
		}

		#region Properties NavigationWithNoRelationship		
		/// <summary>
		/// Flattened descriptions of related records, so the client needs no extra lookups.
		/// </summary>
		public string CategoriaStatisticaDescrizione { get; set; }
		public string CategoriaStatisticaCodice { get; set; }
		public string StatisticaTypeDescrizione { get; set; }
		public string StatisticaDisponibilitaDatiTypeDescrizione { get; set; }
		public string StatisticaAmbitoTemporaleTypeDescrizione { get; set; }
		public string StatisticaPadreDescrizione { get; set; }
		public string ReportSelezioneTypeDescrizione { get; set; }
		public string ReportDoveVisualizzarloTypeDescrizione { get; set; }
		public string ReportDoveVisualizzarloTipoAziendaTypeDescrizione { get; set; }
		/// <summary>
		/// Category type kept as a plain int, not an enum, unlike the other type fields.
		/// </summary>
		public int CategoriaStatisticaTipoCategoriaStatisticaType { get; set; }
		#endregion

		/// <summary>
		/// Settable, so whoever fills the object can replace the empty set from the constructor, or
		/// set it to null.
		/// </summary>
		public virtual ICollection<StatisticaQueryDto> StatisticheQueryDto { get; set; }

		#endregion

		#region Public Properties		
		public string Codice { get; set; }
		public string Descrizione { get; set; }
		public string Titolo { get; set; }
		public string Uri { get; set; }
		public string SqlFunctionName { get; set; }
		/// <summary>
		/// Each of the six enums below has a matching ...Descrizione string above, which carries
		/// its label for display.
		/// </summary>
		public FwkEnumeratori.StatisticaType StatisticaType { get; set; }
		/// <summary>
		/// Nullable, since a report can have no category; the flattened category code, description
		/// and type then have nothing to describe.
		/// </summary>
		public long? CategoriaStatisticaId { get; set; }
		public FwkEnumeratori.StatisticaAmbitoTemporaleType StatisticaAmbitoTemporaleType { get; set; }
		public FwkEnumeratori.StatisticaDisponibilitaDatiType StatisticaDisponibilitaDatiType { get; set; }
		/// <summary>
		/// Null for a top-level report; when it is set, StatisticaPadreDescrizione above holds the
		/// parent's label.
		/// </summary>
		public long? StatisticaPadreId { get; set; }
		public bool IsUtilizzaFasceOrarie { get; set; }
		public FwkEnumeratori.ReportSelezioneType ReportSelezioneType { get; set; }
		public FwkEnumeratori.ReportDoveVisualizzarloType ReportDoveVisualizzarloType { get; set; }
		public FwkEnumeratori.ReportDoveVisualizzarloTipoAziendaType ReportDoveVisualizzarloTipoAziendaType { get; set; }
		#endregion
	}
}
