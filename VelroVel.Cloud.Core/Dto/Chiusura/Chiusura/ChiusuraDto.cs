/*
 * Read shape of a closure: optional warehouse, till and user links, a non-nullable start time,
 * optional end and closure times, and a closure type.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Chiusura.Chiusura
{
    public class ChiusuraDto : Base.BaseAziendaEntityDto
    {
        public long? MagazzinoId { get; set; }
        public long? CassaId { get; set; }
        public long? UtenteId { get; set; }
        public DateTime? DataOraChiusura { get; set; }
        public DateTime DataOraInizio { get; set; }
        public DateTime? DataOraFine { get; set; }
        public FwkEnumeratori.TipoChiusuraType TipoChiusuraType { get; set; }
        public string Note { get; set; }
    }
}
