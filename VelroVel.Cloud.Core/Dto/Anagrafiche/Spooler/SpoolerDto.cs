/*
 * Read model for a spooler job record. It holds its status, export format and job type enums with
 * their descriptions, plus job key, optional start and end times, file path, error text, entity
 * code, query and user id.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Spooler
{
    public class SpoolerDto : Base.BaseAziendaEntityDto
    {
        public string SpoolerStatusTypeDescrizione { get; set; }
        public string ExportFormatTypeDescrizione { get; set; }
        public string SpoolerTypeDescrizione { get; set; }

        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public FwkEnumeratori.SpoolerStatusType SpoolerStatusType { get; set; }
        public FwkEnumeratori.ExportFormatType ExportFormatType { get; set; }
        public FwkEnumeratori.SpoolerType SpoolerType { get; set; }
        public string JobKey { get; set; }
        /// <summary>
        /// Nullable, so a job without recorded times leaves them null.
        /// </summary>
        public DateTime? JobStartTime { get; set; }
        public DateTime? JobEndTime { get; set; }
        public string PathFile { get; set; }
        public string ErrorDescription { get; set; }
        public string CodiceEntita { get; set; }
        /// <summary>
        /// Both are carried as plain strings.
        /// </summary>
        public string QueryObject { get; set; }
        public string AspNetUsersId { get; set; }


        public SpoolerDto()
        {
        }
    }
}
