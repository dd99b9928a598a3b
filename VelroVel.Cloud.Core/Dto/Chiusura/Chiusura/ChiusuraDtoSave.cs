/*
 * Save shape for a closure, with the same fields as ChiusuraDto plus IsCompletata, which starts
 * false; an unset DataOraInizio stays DateTime.MinValue because it is not nullable.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Chiusura.Chiusura
{
    public class ChiusuraDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        public bool IsCompletata { get; set; }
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
