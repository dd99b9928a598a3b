/*
 * Defines a messaging automation with three child collections: recipient lists, messages and
 * Hangfire job records. The constructor creates these collections empty. Its timing is described
 * by a recurrence type, a direct scheduled date, or an automatic event with a minutes value.
 * Validity dates, per-weekday flags and per-weekday hour windows further qualify automatic sends.
 * The unmapped strings and counters are filled only in memory and are never stored.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class Automazione : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// This and the next three members are unmapped, so they are not stored and start as null
        /// or 0 on every loaded row.
        /// </summary>
        [NotMapped]
        public string AutomazioneDestinatarioString { get; set; }

        [NotMapped]
        public string AutomazioneMessaggioString { get; set; }

        [NotMapped]
        public int NumeroMessaggiInviati { get; set; }

        [NotMapped]
        public int NumeroMessaggiNonInviatiPerErrore { get; set; }

        /// <summary>
        /// HashSet will not add an item that is already present, so the same instance cannot appear
        /// twice in one collection.
        /// </summary>
        public Automazione()
        {
            AutomazioneDestinatari = new HashSet<AutomazioneDestinatario>();
            AutomazioneMessaggi = new HashSet<AutomazioneMessaggio>();
            AutomazioneHangfireJobs = new HashSet<AutomazioneHangfireJob>();
        }

        #region PROCESSING RACORD FIELD INTERNAL USE ONLY NOT FOR USER

        /// <summary>
        /// The enclosing region marks these two fields for internal processing, not for users to
        /// edit.
        /// </summary>
        public StatoAutomazioneType StatoAutomazioneType { get; set; }

        public AzioneAutomazioneType AzioneAutomazioneType { get; set; }

        #endregion

        public RicorrenzaAutomazioneType RicorrenzaAutomazioneType { get; set; }
        /// <summary>
        /// A non-nullable int, so an automation that never sets it holds 0.
        /// </summary>
        public int MaxMinutiDiRitardoInInvio { get; set; }

        //* DIRETTO *//
        public DateTime? DataInvioSchedulato { get; set; }

        //* AUTOMATICO *//
        public EventoInvioAutomaticoAutomazioneType EventoInvioAutomaticoAutomazioneType { get; set; }
        /// <summary>
        /// Paired with the event type above; no sign or range rule is enforced on it here.
        /// </summary>
        public int Minuti { get; set; }

        /// <summary>
        /// These two fields keep lists of ids as single strings; nothing in this class checks their
        /// format.
        /// </summary>
        public string OrigineIdCsv { get; set; }
        public string AziendaIdCsv { get; set; }
        public int? NumeroDiOrdini { get; set; }
        public DateTime? DataOraNumeroDiOrdiniAPartireDa { get; set; }
        public DateTime? InvioAutomaticoValidoDa { get; set; }
        public DateTime? InvioAutomaticoValidoA { get; set; }
        /// <summary>
        /// There are seven independent flags, one per weekday, and all default to false.
        /// </summary>
        public bool IsInvioAutomaticoValidoLunedi { get; set; }
        public bool IsInvioAutomaticoValidoMartedi { get; set; }
        public bool IsInvioAutomaticoValidoMercoledi { get; set; }
        public bool IsInvioAutomaticoValidoGiovedi { get; set; }
        public bool IsInvioAutomaticoValidoVenerdi { get; set; }
        public bool IsInvioAutomaticoValidoSabato { get; set; }
        public bool IsInvioAutomaticoValidoDomenica { get; set; }

        /// <summary>
        /// Each weekday has its own nullable pair of DateTime bounds. The bounds are stored apart
        /// from that day's flag, so a window can exist for a day whose flag is false.
        /// </summary>
        public DateTime? InvioAutomaticoValidoDaOraLunedi { get; set; }
        public DateTime? InvioAutomaticoValidoAOraLunedi { get; set; }
        public DateTime? InvioAutomaticoValidoDaOraMartedi { get; set; }
        public DateTime? InvioAutomaticoValidoAOraMartedi { get; set; }
        public DateTime? InvioAutomaticoValidoDaOraMercoledi { get; set; }
        public DateTime? InvioAutomaticoValidoAOraMercoledi { get; set; }
        public DateTime? InvioAutomaticoValidoDaOraGiovedi { get; set; }
        public DateTime? InvioAutomaticoValidoAOraGiovedi { get; set; }
        public DateTime? InvioAutomaticoValidoDaOraVenerdi { get; set; }
        public DateTime? InvioAutomaticoValidoAOraVenerdi { get; set; }
        public DateTime? InvioAutomaticoValidoDaOraSabato { get; set; }
        public DateTime? InvioAutomaticoValidoAOraSabato { get; set; }
        public DateTime? InvioAutomaticoValidoDaOraDomenica { get; set; }
        public DateTime? InvioAutomaticoValidoAOraDomenica { get; set; }

        //* Notifice ricorrenza *//
        public DateTime? OraInvioNotificaRicorrenza { get; set; }
        /// <summary>
        /// A non-nullable int that defaults to 0, paired with the nullable time just above.
        /// </summary>
        public int GiorniPrimaInvioNotificaRicorrenza { get; set; }

        /// <summary>
        /// Nullable, so an automation can exist with no linked Sendinblue campaign.
        /// </summary>
        public long? SendInBlueCampaignId { get; set; }

        /// <summary>
        /// Free-text error field; it is not tied to StatoAutomazioneType by anything in this class.
        /// </summary>
        public string MessaggioErrore { get; set; }

        /// <summary>
        /// Written with its full name because no using directive imports the Coupon namespace.
        /// </summary>
        public virtual VelroVel.Cloud.Core.Entities.Coupon.CouponRegola CouponRegola { get; set; }
        public long? CouponRegolaId { get; set; }

        public virtual ICollection<AutomazioneDestinatario> AutomazioneDestinatari { get; set; }
        public virtual ICollection<AutomazioneMessaggio> AutomazioneMessaggi { get; set; }
        public virtual ICollection<AutomazioneHangfireJob> AutomazioneHangfireJobs { get; set; }
    }
}
