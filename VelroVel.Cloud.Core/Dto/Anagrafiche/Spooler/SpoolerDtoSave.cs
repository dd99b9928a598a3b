/*
 * Write payload for a spooler job: BaseCodiceDescrizioneDtoSave's fields plus the read model's job
 * members, without the three description strings.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Spooler
{
    public class SpoolerDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        /// <summary>
        /// Non-nullable enums, so an omitted value binds as each enum's zero member.
        /// </summary>
        public FwkEnumeratori.SpoolerStatusType SpoolerStatusType { get; set; }
        public FwkEnumeratori.ExportFormatType ExportFormatType { get; set; }
        public FwkEnumeratori.SpoolerType SpoolerType { get; set; }
        public string JobKey { get; set; }
        public DateTime? JobStartTime { get; set; }
        public DateTime? JobEndTime { get; set; }
        public string PathFile { get; set; }
        public string ErrorDescription { get; set; }
        public string CodiceEntita { get; set; }
        public string QueryObject { get; set; }
        public string AspNetUsersId { get; set; }


        public SpoolerDtoSave()
        {
        }
    }
}
