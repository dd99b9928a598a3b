/*
 * Has the same fields as the order transport IudSave shape, NoteTrasporto included, but on the
 * BaseEntityDtoSave base instead.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineClienteTrasporto
{
    public class OrdineClienteTrasportoDtoSave: BaseEntityDtoSave
    {
		/// <summary>
		/// Every reference and unit id here is a nullable long, so an unset value stays null rather
		/// than defaulting to 0.
		/// </summary>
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

		public string NoteTrasporto { get; set; }
    }
}
