using VelroVel.Cloud.Core.Entities.Login;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Export, backup or import job queue entry; status and times track its run.
    /// </summary>
    public class Spooler : Base.BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Stato dello spool
        /// </summary>
        public SpoolerStatusType SpoolerStatusType { get; set; }

        /// <summary>
        /// Formato file esportazione json, xml, excel, csv ecc...
        /// </summary>
        public ExportFormatType ExportFormatType { get; set; }

        /// <summary>
        /// Tipologia di esportazione: export, backup, importazione
        /// </summary>
        public SpoolerType SpoolerType { get; set; }

        /// <summary>
        /// Identificativo del "job" che esegue lo spool che stampa il file.
        /// </summary>
        public string JobKey { get; set; }

        /// <summary>
        /// Data/Ora inizio esportazione del file.
        /// </summary>
        public DateTime? JobStartTime { get; set; }

        /// <summary>
        /// Data/Ora fine esportazione del file.
        /// </summary>
        public DateTime? JobEndTime { get; set; }

        /// <summary>
        /// Path del file generato
        /// </summary>
        public string PathFile { get; set; }

        /// <summary>
        /// Eventuale descrizione dell'errore
        /// </summary>
        public string ErrorDescription { get; set; }

        /// <summary>
        /// con quello di quale Entita
        /// </summary>
        public string CodiceEntita { get; set; }

        /// <summary>
        /// Indica quale query richiama per effettuare l'export
        /// </summary>
        public string QueryObject { get; set; }

        public virtual AspNetUsers AspNetUsers { get; set; }
        /// <summary>
        /// String key to match the AspNetUsers identity table.
        /// </summary>
        public string AspNetUsersId { get; set; }

    }
}
