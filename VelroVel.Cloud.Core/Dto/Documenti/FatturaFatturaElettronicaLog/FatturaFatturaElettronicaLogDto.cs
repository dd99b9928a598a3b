/*
 * Holds one log entry for an invoice, keyed by a required FatturaId, with an outcome enum, free
 * log text and the enum's display label.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaFatturaElettronicaLog
{
    /// <summary>
    /// DTO FATTURA FATTURA ELETTRONICA LOG
    /// </summary>
    public class FatturaFatturaElettronicaLogDto : BaseAziendaEntityDto
    {
        //TABELLE ESTERNE
        public string FatturaElettronicaEsitoLogTypeDescrizione { get; set; }

        //CAMPI DB
        public long FatturaId { get; set; }
        public FatturaElettronicaEsitoLogType FatturaElettronicaEsitoLogType { get; set; } // da enum
        public string Log { get; set; }
        /// <summary>
        /// IdSdi, DataEsito and DataRicezioneDocumento are all nullable, so an entry can be stored
        /// with none of them.
        /// </summary>
        public long? IdSdi { get; set; }
        public System.DateTime? DataEsito { get; set; }
        public System.DateTime? DataRicezioneDocumento { get; set; }
    }
}
