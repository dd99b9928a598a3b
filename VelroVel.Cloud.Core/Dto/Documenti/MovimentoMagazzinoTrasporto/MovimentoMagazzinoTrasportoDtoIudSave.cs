/*
 * Carries the stored transport values of a stock movement in the save shape referenced by
 * MovimentoMagazzinoDtoIudSave. Every property is nullable, so a new instance has no transport
 * data and each field can be left out on its own.
 */
using System;
using Hangfire;
using System.Data.Entity;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoTrasporto
{
    public class MovimentoMagazzinoTrasportoDtoIudSave : BaseEntityDtoIudSave
    {
        #region ================================================================= PROPERTIES

        /// <summary>
        /// Foreign keys only; the matching codes and descriptions appear on
        /// MovimentoMagazzinoTrasportoDto.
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
        /// <summary>
        /// A decimal rather than an integer, so fractional counts are accepted without complaint
        /// here.
        /// </summary>
        public decimal? NumeroColli { get; set; }
        public long? UnitaMisuraNumeroColliId { get; set; }
        public string NotePerVettore { get; set; }
        public long? PortoSpedizioneId { get; set; }
        #endregion
    }
}
