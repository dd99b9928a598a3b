/*
 * Read-side view of the transport data on an OrdineFornitore document, with base fields from
 * BaseAziendaEntityDto. Each lookup reference appears as a nullable Id next to its Codice and
 * Descrizione strings. The two save shapes in this namespace carry only the Ids and values, so the
 * strings here exist only on the way out.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitoreTrasporto
{
    public class OrdineFornitoreTrasportoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// These Codice and Descrizione strings have no counterpart in
        /// OrdineFornitoreTrasportoDtoSave or OrdineFornitoreTrasportoDtoIudSave.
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
        /// PesoLordo, PesoNetto, Volume and NumeroColli each pair with their own unit Id, so each
        /// measure can use a different unit. Null leaves a measure and its unit unset.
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
