/*
 * Write shape for a customer order's transport data on the BaseEntityDtoIudSave base. It holds the
 * nullable ids, the departure time, the measures with their unit ids and both notes, without the
 * code and description strings of the read shape.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineClienteTrasporto
{
    public class OrdineClienteTrasportoDtoIudSave: BaseEntityDtoIudSave
    {
		public long? AspettoBeneId { get; set; }

		public long? CuraTrasportoId { get; set; }

		public long? SoggettoVettoreId { get; set; }

		public DateTime? DataOraPartenza { get; set; }

		public decimal? PesoLordo { get; set; }

		public long? UnitaMisuraPesoLordoId { get; set; }

		public decimal? PesoNetto { get; set; }

		public long? UnitaMisuraPesoNettoId { get; set; }

		public decimal? Volume { get; set; }

		public long? UnitaMisuraVolumeId { get; set; }

		public decimal? NumeroColli { get; set; }

		public long? UnitaMisuraNumeroColliId { get; set; }

		public string NotePerVettore { get; set; }

		public long? PortoSpedizioneId { get; set; }

		/// <summary>
		/// This extra note field has no counterpart in the invoice transport IudSave shape.
		/// </summary>
		public string NoteTrasporto { get; set; }
    }
}
