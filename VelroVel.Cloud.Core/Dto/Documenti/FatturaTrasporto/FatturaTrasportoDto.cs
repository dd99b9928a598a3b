/*
 * Carries the transport section of an invoice for reading: four nullable reference ids, each shown
 * with a code and a description string, plus the departure time, four measured quantities each
 * paired with its own nullable unit id, and notes for the carrier. The save shapes in the same
 * folder hold the same ids and values but none of the code and description strings.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaTrasporto
{
    public class FatturaTrasportoDto: BaseAziendaEntityDto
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

        /// <summary>
        /// NumeroColli is a decimal, not an integer, and like the weights and the volume it has its
        /// own unit id.
        /// </summary>
        public decimal? NumeroColli { get; set; }

        public long? UnitaMisuraNumeroColliId { get; set; }

        public string NotePerVettore { get; set; }

        public long? PortoSpedizioneId { get; set; }

    }
}
