/*
 * Log of one automated email: sender, status, subject, error, send date, optional Soggetto,
 * recipients, SMTP host and SendInBlue identifiers. It also holds a child event collection and
 * integer counters per delivery outcome, some with a reason string.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche;

public class StoricoEmailAutomazione : BaseAziendaAnagraficaEntity
{
    public string Mittente { get; set; }
    public EmailAutomazioneStatusType EmailAutomazioneStatusType { get; set; }
    public string Oggetto { get; set; }
    public string MessaggioErrore { get; set; }
    public System.DateTime? DataInvio { get; set; }

    public virtual Soggetto Soggetto { get; set; }
    public long? SoggettoId { get; set; }

    public virtual ICollection<StoricoEmailAutomazioneEvento> StoricoEmailAutomazioneEventi { get; set; }
    public string Destinatari { get; set; }
    public string SmtpHost { get; set; }
    public string SendInBlueMessageIdentifier { get; set; }
    public long? SendInBlueCampaignId { get; set; }

    /// <summary>
    /// Counters are ints, not booleans, so repeated events can be counted, and each starts at 0.
    /// </summary>
    public int MarkedAsSpam { get; set; }
    public string MarkedAsSpamReason { get; set; }

    public int Opened { get; set; }

    public int HardBounce { get; set; }
    public string HardBounceReason { get; set; }

    public int SoftBounce { get; set; }
    public string SoftBounceReason { get; set; }

    public int Unsubscribe { get; set; }

    public int Click { get; set; }

    public int Deferred { get; set; }
    public string DeferredReason { get; set; }

    public int InvalidEmail { get; set; }

    public int Blocked { get; set; }

    /// <summary>
    /// Starts the event collection as an empty List, so events can be added to a new record without
    /// a null check.
    /// </summary>
    public StoricoEmailAutomazione()
    {
        StoricoEmailAutomazioneEventi = new List<StoricoEmailAutomazioneEvento>();
    }
}
