/*
 * Read-side view of the transport data on a Preventivo document, built on BaseAziendaEntityDto. It
 * has the same field set as OrdineFornitoreTrasportoDto: nullable Ids with Codice and Descrizione
 * strings, plus measures that each carry a unit Id.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.PreventivoTrasporto
{
    public class PreventivoTrasportoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// The Codice and Descrizione strings exist only in this read DTO. Neither
        /// PreventivoTrasporto save shape declares them.
        /// </summary>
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
        /// <summary>
        /// Each measure has its own nullable unit Id, so units can differ between weights, volume
        /// and package count. Null means the value was not provided.
        /// </summary>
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
