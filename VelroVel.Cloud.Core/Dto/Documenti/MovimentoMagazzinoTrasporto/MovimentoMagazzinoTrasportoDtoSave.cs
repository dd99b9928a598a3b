/*
 * Holds the same fourteen transport properties as MovimentoMagazzinoTrasportoDtoIudSave, with
 * identical names and types, but derives from BaseEntityDtoSave. A transport field added or
 * changed in one class needs the same change in the other to keep the lists aligned.
 */
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoTrasporto
{
    /// <summary>
    /// The base class is the only difference from the IudSave variant, so any members beyond these
    /// come from BaseEntityDtoSave.
    /// </summary>
    public class MovimentoMagazzinoTrasportoDtoSave : BaseEntityDtoSave
    {
        #region ================================================================= PROPERTIES

        public long? AspettoBeneId { get; set; }
        public long? CuraTrasportoId { get; set; }
        public long? SoggettoVettoreId { get; set; }
        public DateTime? DataOraPartenza { get; set; }
        /// <summary>
        /// Every field is nullable, so an unfilled instance reports each measure and its unit as
        /// null rather than 0.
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
        #endregion
    }
}
