/*
 * Read shape for the transport section of a customer order. It mirrors the invoice transport read
 * shape field for field, with code and description strings beside each reference id, and adds
 * NoteTrasporto as a second free-text note next to NotePerVettore.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineClienteTrasporto
{
    public class OrdineClienteTrasportoDto: BaseAziendaEntityDto
    {
		public string CuraTrasportoCodice { get; set; }

		public string AspettoBeneCodice { get; set; }

		public string PortoSpedizioneCodice { get; set; }

		public string SoggettoVettoreCodice { get; set; }

		public string CuraTrasportoDescrizione { get; set; }

		public string AspettoBeneDescrizione { get; set; }

		public string PortoSpedizioneDescrizione { get; set; }

		public string SoggettoVettoreDescrizione { get; set; }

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
		/// Only the customer order transport shapes declare this field; the invoice transport
		/// shapes have no matching property.
		/// </summary>
		public string NoteTrasporto { get; set; }
    }
}
