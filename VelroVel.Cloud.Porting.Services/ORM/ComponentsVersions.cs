using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Porting.Services.ORM
{
    /// <summary>
    /// due_utils.ComponentsVersions: la versione ("a.b.c.d") di ogni componente installato di DUE.
    /// </summary>
    [Table("ComponentsVersions", Schema = "due_utils")]
    public class ComponentsVersions
    {
        [Key]
        public string ComponentName { get; set; }
        public string Version { get; set; }
    }
}
