/*
 * Write shape for OrdineFornitore transport data, derived from BaseEntityDtoIudSave. Its field
 * list is identical to OrdineFornitoreTrasportoDtoSave, which derives from BaseEntityDtoSave
 * instead, so a change to one list usually belongs in both.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitoreTrasporto
{
    public class OrdineFornitoreTrasportoDtoIudSave : BaseEntityDtoIudSave
    {
        public long? AspettoBeneId { get; set; }
        public long? CuraTrasportoId { get; set; }
        public long? SoggettoVettoreId { get; set; }
        public DateTime? DataOraPartenza { get; set; }
        /// <summary>
        /// Every measure and reference is nullable, so a null leaves it unset. NumeroColli is a
        /// decimal and accepts fractional counts.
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
