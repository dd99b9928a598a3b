/*
 * Write shape for OrdineFornitore transport data, derived from BaseEntityDtoSave. It holds only
 * Ids and values, without the Codice and Descrizione strings of the read DTO, and keeps the same
 * fields as the IudSave variant.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitoreTrasporto
{
    public class OrdineFornitoreTrasportoDtoSave : BaseEntityDtoSave
    {
        public long? AspettoBeneId { get; set; }
        public long? CuraTrasportoId { get; set; }
        public long? SoggettoVettoreId { get; set; }
        public DateTime? DataOraPartenza { get; set; }
        /// <summary>
        /// Each nullable measure has its own unit Id. Setting a value without a unit, or a unit
        /// without a value, is not prevented here.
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
