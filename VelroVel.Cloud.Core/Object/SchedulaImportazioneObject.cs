/*
 * Holds a single CronExpression; [Required] makes model validation reject null, empty or
 * whitespace values.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Object
{
    public class SchedulaImportazioneObject
    {
        [Required]
        public string CronExpression { get; set; }
    }
}
