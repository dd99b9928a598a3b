/*
 * Write shape for Preventivo transport data, derived from BaseEntityDtoIudSave. It declares
 * exactly the same fields as PreventivoTrasportoDtoSave and differs only in its base class.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.PreventivoTrasporto
{
    public class PreventivoTrasportoDtoIudSave : BaseEntityDtoIudSave
    {
        public long? AspettoBeneId { get; set; }
        public long? CuraTrasportoId { get; set; }
        public long? SoggettoVettoreId { get; set; }
        public DateTime? DataOraPartenza { get; set; }
        /// <summary>
        /// Measures and unit Ids are independently nullable, and no pairing between them is
        /// enforced in this class.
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
