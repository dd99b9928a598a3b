/*
 * Stores string key/value pairs (Chiave, Valore) for one user, linked by the string AspNetUsersId;
 * it derives from BaseEntity rather than a company base.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Login
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class AspNetUsersSessionStorage:BaseEntity
    {
        public virtual AspNetUsers AspNetUsers { get; set; }
        public string AspNetUsersId { get; set; }
        public string Chiave { get; set; }
        public string Valore { get; set; }
    }
}
