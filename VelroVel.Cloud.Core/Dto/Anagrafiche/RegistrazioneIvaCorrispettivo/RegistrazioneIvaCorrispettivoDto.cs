/*
 * Read and save shapes for a RegistrazioneIvaCorrispettivo, linked by nullable ids to a
 * RegistrazioneTestata and a Cassa. The save shape repeats every read field except Codice and
 * Descrizione, which it does not declare.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.RegistrazioneIvaCorrispettivo
{
    public class RegistrazioneIvaCorrispettivoDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? RegistrazioneTestataId { get; set; }
        public long? CassaId { get; set; }
        public DateTime? Data { get; set; }
        public DateTime? DataOraChiusura { get; set; }
        /// <summary>
        /// CodiceIva and NaturaIva are free strings, and these shapes set no format for them.
        /// </summary>
        public string CodiceIva { get; set; }
        /// <summary>
        /// AliquotaIva, Imponibile, Importo and Iva are independent decimals; nothing in these
        /// shapes computes one from the others or checks that they agree.
        /// </summary>
        public decimal AliquotaIva { get; set; }
        public decimal Imponibile { get; set; }
        public decimal Importo { get; set; }
        public decimal Iva { get; set; }
        public bool IsFlagExport { get; set; }
        public string NaturaIva { get; set; }
    }

    public class RegistrazioneIvaCorrispettivoDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public long? RegistrazioneTestataId { get; set; }
        public long? CassaId { get; set; }
        public DateTime? Data { get; set; }
        public DateTime? DataOraChiusura { get; set; }
        public string CodiceIva { get; set; }
        public decimal AliquotaIva { get; set; }
        public decimal Imponibile { get; set; }
        public decimal Importo { get; set; }
        public decimal Iva { get; set; }
        public bool IsFlagExport { get; set; }
        public string NaturaIva { get; set; }
    }
}
