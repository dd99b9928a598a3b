/*
 * Row tying a required Server to an AspNetUsersUserName string, which is stored as text with no
 * relationship.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class ServerDettaglio : BaseAziendaEntity
    {
        public virtual Server Server { get; set; }
        public long ServerId { get; set; }
        public string AspNetUsersUserName { get; set; }
    }
}
