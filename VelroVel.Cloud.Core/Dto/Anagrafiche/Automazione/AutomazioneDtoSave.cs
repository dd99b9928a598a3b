/*
 * Write shape of an Automazione: enum choices, scheduling window, weekday flags and per-day hour
 * pairs, order-count criteria and notice timing. It also carries the campaign id, error text and
 * coupon rule id, but not the display strings and send counters of AutomazioneDto.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Automazione
{
    public class AutomazioneDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public StatoAutomazioneType StatoAutomazioneType { get; set; }
        public AzioneAutomazioneType AzioneAutomazioneType { get; set; }
        public RicorrenzaAutomazioneType RicorrenzaAutomazioneType { get; set; }
        /// <summary>
        /// Delay tolerance in minutes; int, so 0 when unset.
        /// </summary>
        public int MaxMinutiDiRitardoInInvio { get; set; }
        public DateTime? DataInvioSchedulato { get; set; }
        public EventoInvioAutomaticoAutomazioneType EventoInvioAutomaticoAutomazioneType { get; set; }
        public int Minuti { get; set; }
        public string OrigineIdCsv { get; set; }
        public string AziendaIdCsv { get; set; }
        /// <summary>
        /// Nullable, so a missing order count is distinct from a count of 0.
        /// </summary>
        public int? NumeroDiOrdini { get; set; }
        public DateTime? DataOraNumeroDiOrdiniAPartireDa { get; set; }
        /// <summary>
        /// No property of this name exists in AutomazioneDto, which has only
        /// DataOraNumeroDiOrdiniAPartireDa; here the two are separate values.
        /// </summary>
        public DateTime? NumeroDiOrdiniAPartireDa { get; set; }
        
        /// <summary>
        /// l'automazione invierà il messaggio solo se la data di invio se è compresa tra quello scritto qui
        /// </summary>

        public DateTime? InvioAutomaticoValidoDa { get; set; }
        /// <summary>
        /// Closes the date window opened by InvioAutomaticoValidoDa; both ends are nullable.
        /// </summary>
        public DateTime? InvioAutomaticoValidoA { get; set; }
        /// <summary>
        /// l'automazione invierà il messaggio solo tra determinati giorni della settimana scritti qui
        /// </summary>

        public bool IsInvioAutomaticoValidoLunedi { get; set; }
        /// <summary>
        /// The seven weekday flags all default to false, so a new instance enables no day until
        /// some are set.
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
        /// Every weekday has a nullable Da/A pair, in the same Monday-to-Sunday order as the flags.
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
        /// Non-nullable int, 0 when unset.
        /// </summary>
        public int GiorniPrimaInvioNotificaRicorrenza { get; set; }
        public long? SendInBlueCampaignId { get; set; }
        /// <summary>
        /// Error text is carried in the save shape as well as in the read shape.
        /// </summary>
        public string MessaggioErrore { get; set; }

        /// <summary>
        /// Nullable, so an automation can be saved with no coupon rule.
        /// </summary>
        public long? CouponRegolaId { get; set; }
    }
}
