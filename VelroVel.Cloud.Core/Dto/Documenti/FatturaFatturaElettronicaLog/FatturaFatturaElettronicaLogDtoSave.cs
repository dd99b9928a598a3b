/*
 * Carries the writable fields of an invoice log entry. Unlike the read DTO, it inherits
 * BaseEntityDtoSave and has no description string. An unassigned FatturaElettronicaEsitoLogType
 * holds the enum's zero value.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaFatturaElettronicaLog
{
    /// <summary>
    /// SAVE FATTURA FATTURA ELETTRONICA LOG
    /// </summary>
    public class FatturaFatturaElettronicaLogDtoSave : BaseEntityDtoSave
    {
        //CAMPI DB
        public long FatturaId { get; set; }
        public FatturaElettronicaEsitoLogType FatturaElettronicaEsitoLogType { get; set; } // da enum
        public string Log { get; set; }
        public long? IdSdi { get; set; }
        public System.DateTime? DataEsito { get; set; }
        public System.DateTime? DataRicezioneDocumento { get; set; }
    }
}
