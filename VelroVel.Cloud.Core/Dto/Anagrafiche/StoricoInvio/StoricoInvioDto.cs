/*
 * Defines a send-history record that links one delivery to its context through nullable ids. These
 * point to a scheduler job log, a soggetto, the SMS, email and two app-notification histories, an
 * automation and a recipient list. The save shape holds just those ids and a note. The read shape
 * repeats them and adds status, provider, error and date fields per channel, so one row can show
 * whichever channels it references. Most of these added fields are nullable, but the email
 * tracking counters are not.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.StoricoInvio
{
  public class StoricoInvioDto : BaseAziendaEntityDto
  {
    /// <summary>
    /// Contact fields of the soggetto; two phone values are kept side by side.
    /// </summary>
    public string SoggettoDescrizione { get; set; }
    public string SoggettoTelefono { get; set; }
    public string SoggettoTelefono2 { get; set; }
    public string SoggettoEmail { get; set; }
    /// <summary>
    /// SMS block: the status and provider are nullable enums, each paired with a text description,
    /// and the credit count is a nullable int, so it can be absent rather than zero.
    /// </summary>
    public string StoricoSmsMittente { get; set; }
    public FwkEnumeratori.ProviderSmsType? StoricoSmsProviderSmsType { get; set; }
    public string StoricoSmsProviderSmsTypeDescrizione { get; set; }
    public string StoricoSmsMessaggioErrore { get; set; }
    public FwkEnumeratori.SmsStatusType? StoricoSmsSmsStatusType { get; set; }
    public string StoricoSmsSmsStatusTypeDescrizione { get; set; }
    public string StoricoSmsDestinatari { get; set; }
    public int? StoricoSmsNumeroCreditiUsati { get; set; }
    public string StoricoSmsIdentificativoInvio { get; set; }
    public DateTime? StoricoSmsDataInvio { get; set; }
    /// <summary>
    /// Email block: sender, status with its text, subject, error, send date, recipients and SMTP
    /// host, plus a campaign id typed as a nullable long.
    /// </summary>
    public string StoricoEmailAutomazioneMittente { get; set; }
    public FwkEnumeratori.EmailAutomazioneStatusType? StoricoEmailAutomazioneEmailAutomazioneStatusType { get; set; }
    public string StoricoEmailAutomazioneEmailAutomazioneStatusTypeDescrizione { get; set; }
    public string StoricoEmailAutomazioneOggetto { get; set; }
    public string StoricoEmailAutomazioneMessaggioErrore { get; set; }
    public DateTime? StoricoEmailAutomazioneDataInvio { get; set; }
    public string StoricoEmailAutomazioneDestinatari { get; set; }
    public string StoricoEmailAutomazioneSmtpHost { get; set; }
    public long? StoricoEmailAutomazioneSendInBlueCampaignId { get; set; }
    /// <summary>
    /// These tracking counters are plain int, not nullable, so a row with no email history reads
    /// them as 0. Spam, hard bounce, soft bounce and deferred each have a reason text next to the
    /// counter.
    /// </summary>
    public int StoricoEmailAutomazioneMarkedAsSpam { get; set; }
    public string StoricoEmailAutomazioneMarkedAsSpamReason { get; set; }
    public int StoricoEmailAutomazioneOpened { get; set; }
    public int StoricoEmailAutomazioneHardBounce { get; set; }
    public string StoricoEmailAutomazioneHardBounceReason { get; set; }
    public int StoricoEmailAutomazioneSoftBounce { get; set; }
    public string StoricoEmailAutomazioneSoftBounceReason { get; set; }
    public int StoricoEmailAutomazioneUnsubscribe { get; set; }
    public int StoricoEmailAutomazioneClick { get; set; }
    public int StoricoEmailAutomazioneDeferred { get; set; }
    public string StoricoEmailAutomazioneDeferredReason { get; set; }
    public int StoricoEmailAutomazioneInvalidEmail { get; set; }
    public int StoricoEmailAutomazioneBlocked { get; set; }
    /// <summary>
    /// This is the first app-notification block. The StoricoNotifica2App members below repeat the
    /// same six fields for a second notification, and each block is tied to its own id.
    /// </summary>
    public FwkEnumeratori.NotificaAppStatusType? StoricoNotificaAppNotificaAppStatusType { get; set; }
    public string StoricoNotificaAppNotificaAppStatusTypeDescrizione { get; set; }
    public string StoricoNotificaAppMessaggioErrore { get; set; }
    public FwkEnumeratori.ProviderNotificaAppType? StoricoNotificaAppProviderNotificaAppType { get; set; }
    public string StoricoNotificaAppProviderNotificaAppTypeDescrizione { get; set; }
    public DateTime? StoricoNotificaAppDataInvio { get; set; }
    public FwkEnumeratori.NotificaAppStatusType? StoricoNotifica2AppNotificaAppStatusType { get; set; }
    public string StoricoNotifica2AppNotificaAppStatusTypeDescrizione { get; set; }
    public string StoricoNotifica2AppMessaggioErrore { get; set; }
    public FwkEnumeratori.ProviderNotificaAppType? StoricoNotifica2AppProviderNotificaAppType { get; set; }
    public string StoricoNotifica2AppProviderNotificaAppTypeDescrizione { get; set; }
    public DateTime? StoricoNotifica2AppDataInvio { get; set; }
    /// <summary>
    /// Automation and recipient-list descriptions; each type is a nullable enum paired with its
    /// text.
    /// </summary>
    public string AutomazioneCodice { get; set; }
    public string AutomazioneDescrizione { get; set; }
    public FwkEnumeratori.AzioneAutomazioneType? AutomazioneAzioneAutomazioneType { get; set; }
    public string AutomazioneAzioneAutomazioneTypeDescrizione { get; set; }
    public string ListaDestinatarioDescrizione { get; set; }
    public FwkEnumeratori.ListaDestinatarioTipoType? ListaDestinatarioListaDestinatarioTipoType { get; set; }
    public string ListaDestinatarioListaDestinatarioTipoTypeDescrizione { get; set; }
    /// <summary>
    /// Scheduler job log block: status and log-type enums with their text, start and end times, an
    /// error description, the user id and name, and a job id kept as a string. The job log carries
    /// its own automation id, code and description, separate from AutomazioneId below, so the two
    /// can differ.
    /// </summary>
    public FwkEnumeratori.SchedulerJobStatusType? SchedulerJobLogSchedulerJobStatusType { get; set; }
    public FwkEnumeratori.SchedulerLogType? SchedulerJobLogSchedulerLogType { get; set; }
    public string SchedulerJobLogSchedulerJobStatusTypeDescrizione { get; set; }
    public string SchedulerJobLogSchedulerLogTypeDescrizione { get; set; }
    public string SchedulerJobLogJobKey { get; set; }
    public DateTime? SchedulerJobLogJobStartTime { get; set; }
    public DateTime? SchedulerJobLogJobEndTime { get; set; }
    public string SchedulerJobLogErrorDescription { get; set; }
    public string SchedulerJobLogAspNetUsersId { get; set; }
    public long? SchedulerJobLogAutomazioneId { get; set; }
    public string SchedulerJobLogHangfireJobId { get; set; }
    public string SchedulerJobLogAspNetUsersUserName { get; set; }
    public string SchedulerJobLogAutomazioneCodice { get; set; }
    public string SchedulerJobLogAutomazioneDescrizione { get; set; }
    /// <summary>
    /// From here on, the fields match StoricoInvioDtoSave one for one, except Codice, which the
    /// save shape does not declare itself.
    /// </summary>
    public string Codice { get; set; }
    public long? SchedulerJobLogId { get; set; }
    public long? SoggettoId { get; set; }
    public long? StoricoSmsId { get; set; }
    public long? StoricoEmailAutomazioneId { get; set; }
    public long? StoricoNotificaAppId { get; set; }
    public long? StoricoNotifica2AppId { get; set; }
    public long? AutomazioneId { get; set; }
    public long? ListaDestinatarioId { get; set; }
    public string Note { get; set; }
  }

  /// <summary>
  /// The write shape holds only foreign ids and a note, so none of the descriptive fields above are
  /// sent when saving.
  /// </summary>
  public class StoricoInvioDtoSave : Base.DtoSave.BaseCodiceDtoSave
  {
    public long? SchedulerJobLogId { get; set; }
    public long? SoggettoId { get; set; }
    public long? StoricoSmsId { get; set; }
    public long? StoricoEmailAutomazioneId { get; set; }
    public long? StoricoNotificaAppId { get; set; }
    public long? StoricoNotifica2AppId { get; set; }
    public long? AutomazioneId { get; set; }
    public long? ListaDestinatarioId { get; set; }
    public string Note { get; set; }

  }
}
