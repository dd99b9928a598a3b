/*
 * Holds the same transport fields as the IudSave shape but derives from BaseEntityDtoSave, so the
 * two differ only in their base class.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaTrasporto
{
    public class FatturaTrasportoDtoSave: BaseEntityDtoSave
    {
		public long? AspettoBeneId { get; set; }

		public long? CuraTrasportoId { get; set; }

		public long? SoggettoVettoreId { get; set; }

		/// <summary>
		/// Every field here is nullable like this one, so the class has no member that must be set.
		/// </summary>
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

    }
}
