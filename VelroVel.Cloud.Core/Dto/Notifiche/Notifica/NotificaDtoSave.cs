/*
 * Defines the read and save shapes of a notification. NotificaDto declares Codice and Descrizione
 * itself and adds display descriptions for the notifying azienda and the object type.
 * NotificaDtoSave declares neither of those two and builds on BaseCodiceDescrizioneDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Notifiche.Notifica
{
    public class NotificaDto : BaseAziendaEntityDto
    {
        public string AziendaNotificaDescrizione { get; set; }

        public string NotificationObjectTypeDescrizione { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public string Titolo { get; set; }

        /// <summary>
        /// Both classes start at Info, so a notification built without choosing a type is still an
        /// Info one.
        /// </summary>
        public FwkEnumeratori.NotificationObjectType NotificationObjectType { get; set; } = FwkEnumeratori.NotificationObjectType.Info;

        public string Note { get; set; }

        public long? AziendaNotificaId { get; set; }

        public string UserNameNotifica { get; set; }

        public bool IsAttivo { get; set; }
    }

    public class NotificaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public string Titolo { get; set; }

        public FwkEnumeratori.NotificationObjectType NotificationObjectType { get; set; } = FwkEnumeratori.NotificationObjectType.Info;

        public string Note { get; set; }

        public long? AziendaNotificaId { get; set; }

        public string UserNameNotifica { get; set; }

        public bool IsAttivo { get; set; }
    }
}
