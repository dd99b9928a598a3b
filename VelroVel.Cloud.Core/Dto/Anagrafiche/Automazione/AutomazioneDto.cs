/*
 * Read shape of an Automazione: state, action and recurrence enums, scheduling limits, order-count
 * criteria, coupon rule and campaign ids, and send counters. The scheduling limits cover a date
 * window, enabled weekdays, per-day hour windows and a delay tolerance. Most fields mirror
 * AutomazioneDtoSave one to one. The recipient and message strings, the two counters, the enum
 * descriptions and the coupon rule code and description exist only here.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Automazione
{
    public class AutomazioneDto : Base.BaseAziendaEntityDto
    {
        public string AutomazioneDestinatarioString { get; set; }
        public string AutomazioneMessaggioString { get; set; }
        /// <summary>
        /// Plain int counters, 0 when unset; the save shape has no fields for them.
        /// </summary>
        public int NumeroMessaggiInviati { get; set; }
        public int NumeroMessaggiNonInviatiPerErrore { get; set; }

        public string StatoAutomazioneTypeDescrizione { get; set; }
        public string AzioneAutomazioneTypeDescrizione { get; set; }
        public string RicorrenzaAutomazioneTypeDescrizione { get; set; }
        public string EventoInvioAutomaticoAutomazioneTypeDescrizione { get; set; }

        public string CouponRegolaDescrizione { get; set; }
        public string CouponRegolaCodice { get; set; }

        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public StatoAutomazioneType StatoAutomazioneType { get; set; }
        public AzioneAutomazioneType AzioneAutomazioneType { get; set; }
        public RicorrenzaAutomazioneType RicorrenzaAutomazioneType { get; set; }
        /// <summary>
        /// Tolerance in minutes as a plain int; 0 when unset.
        /// </summary>
        public int MaxMinutiDiRitardoInInvio { get; set; }
        public DateTime? DataInvioSchedulato { get; set; }
        public EventoInvioAutomaticoAutomazioneType EventoInvioAutomaticoAutomazioneType { get; set; }
        public int Minuti { get; set; }
        /// <summary>
        /// Kept as single strings rather than collections, so the text is stored and sent as is.
        /// </summary>
        public string OrigineIdCsv { get; set; }
        public string AziendaIdCsv { get; set; }
        /// <summary>
        /// Nullable, unlike Minuti, so a missing order count is distinct from zero.
        /// </summary>
        public int? NumeroDiOrdini { get; set; }
        public DateTime? DataOraNumeroDiOrdiniAPartireDa { get; set; }
        /// <summary>
        /// l'automazione invierà il messaggio solo se la data di invio se è compresa tra quello scritto qui
        /// </summary>

        public DateTime? InvioAutomaticoValidoDa { get; set; }
        /// <summary>
        /// End of the date window whose start is InvioAutomaticoValidoDa; either end may be null.
        /// </summary>
        public DateTime? InvioAutomaticoValidoA { get; set; }
        /// <summary>
        /// l'automazione invierà il messaggio solo tra determinati giorni della settimana scritti qui
        /// </summary>

        public bool IsInvioAutomaticoValidoLunedi { get; set; }
        /// <summary>
        /// One flag per weekday, each false unless set, so a freshly built instance enables no day.
        /// </summary>
        public bool IsInvioAutomaticoValidoMartedi { get; set; }
        public bool IsInvioAutomaticoValidoMercoledi { get; set; }
        public bool IsInvioAutomaticoValidoGiovedi { get; set; }
        public bool IsInvioAutomaticoValidoVenerdi { get; set; }
        public bool IsInvioAutomaticoValidoSabato { get; set; }
        public bool IsInvioAutomaticoValidoDomenica { get; set; }
        /// <summary>
        /// l'automazione invierà il messaggio solo se l'ora attuale è compresa fra quella indicata in querste proprietà
        /// </summary>

        public DateTime? InvioAutomaticoValidoDaOraLunedi { get; set; }
        /// <summary>
        /// Each weekday has its own nullable Da/A pair, declared in Monday-to-Sunday order like the
        /// flags above.
        /// </summary>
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

        public DateTime? OraInvioNotificaRicorrenza { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value is 0.
        /// </summary>
        public int GiorniPrimaInvioNotificaRicorrenza { get; set; }
        
        /// <summary>
        /// Null when no campaign id is set.
        /// </summary>
        public long? SendInBlueCampaignId { get; set; }
        public string MessaggioErrore { get; set; }
        /// <summary>
        /// The code and description of this coupon rule are the CouponRegola display strings above.
        /// </summary>
        public long? CouponRegolaId { get; set; }
    }
}
