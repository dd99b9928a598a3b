/*
 * Defines the read and save shapes of a record that links NotificaId to a user id, held as a
 * string in AspNetUsersId, together with the IsNotificaLetta flag. The read DTO also copies the
 * notification's title, description and type for display, and the save DTO builds on
 * BaseCodiceDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Notifiche.NotificaAspNetUsers
{
    public class NotificaAspNetUsersDto : BaseAziendaEntityDto
    {
        public string NotificaDescrizione { get; set; }

        public string NotificaTitolo { get; set; }

        public FwkEnumeratori.NotificationObjectType NotificaNotificationObjectType { get; set; }

        public string Codice { get; set; }

        public long NotificaId { get; set; }

        public string AspNetUsersId { get; set; }

        public bool IsNotificaLetta { get; set; }
    }

    public class NotificaAspNetUsersDtoSave : BaseCodiceDtoSave
    {
        public long NotificaId { get; set; }

        public string AspNetUsersId { get; set; }

        public bool IsNotificaLetta { get; set; }
    }
}
