/*
 * Send-history row with a note and optional links to a scheduler job log, Soggetto, SMS, email,
 * two app notifications, an Automazione and a ListaDestinatario.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Scheduler;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche;

public class StoricoInvio : BaseAziendaCodiceEntity
{
    public string Note { get; set; }
    public virtual SchedulerJobLog SchedulerJobLog { get; set; }
    public long? SchedulerJobLogId { get; set; }

    public virtual Soggetto Soggetto { get; set; }
    public long? SoggettoId { get; set; }

    public virtual StoricoSms StoricoSms { get; set; }
    public long? StoricoSmsId { get; set; }

    public virtual StoricoEmailAutomazione StoricoEmailAutomazione { get; set; }
    public long? StoricoEmailAutomazioneId { get; set; }

    public virtual StoricoNotificaApp StoricoNotificaApp { get; set; }
    public long? StoricoNotificaAppId { get; set; }

    /// <summary>
    /// This is a second navigation to StoricoNotificaApp with its own key, so one send can
    /// reference two different app notifications at once.
    /// </summary>
    public virtual StoricoNotificaApp StoricoNotifica2App { get; set; }
    public long? StoricoNotifica2AppId { get; set; }

    public virtual Automazione Automazione { get; set; }
    public long? AutomazioneId { get; set; }

    public virtual ListaDestinatario ListaDestinatario { get; set; }
    public long? ListaDestinatarioId { get; set; }
}
