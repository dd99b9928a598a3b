/*
 * Describes the transport block of a stock movement as read back: the stored transport values plus
 * the code and description of four related records. The stored part matches
 * MovimentoMagazzinoTrasportoDtoIudSave and MovimentoMagazzinoTrasportoDtoSave property for
 * property.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoTrasporto
{
    public class MovimentoMagazzinoTrasportoDto : BaseAziendaEntityDto
    {
        #region ================================================================= PROPERTIES

        /// <summary>
        /// These eight code and description strings are absent from both save shapes, so values set
        /// here are not carried by either of them.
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
        /// Each measure is a nullable decimal paired with its own nullable unit Id. Nothing ties
        /// the two together, so a weight can be present without a unit, or the reverse.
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
