/*
 * Reports the status of one connected Web API client: identity and app data, a SemaforoType with
 * its description, last porting times and errors for upload, download and document upload, idle
 * mode, background document porting settings and several text or JSON status strings.
 * ChiusuraStatusDto describes closures per company, till and warehouse, with business day, opening
 * hours and two pairs of creation and change timestamps, and a list of them hangs off
 * ChiusureStatus.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Licenze
{
    public class WebApiConnectedClientPortingStatusDto
    {
        public FwkEnumeratori.SemaforoType SemaforoType { get; set; }
        public string SemaforoTypeDescrizione { get; set; }
        public string StatusDescrizione { get; set; }
        public long WebApiConnectedClientId { get; set; }
        public string ClientIdentifier { get; set; }
        public string Roles { get; set; }
        public string AppName { get; set; }
        public string AppVersion { get; set; }
        public string ClientIndirizzoIP { get; set; }
        public string TokenUsername { get; set; }
        /// <summary>
        /// Every time here is a nullable DateTime, so each one may be absent.
        /// </summary>
        public DateTime? UpdVelroVelCloudPortingTime { get; set; }
        /// <summary>
        /// Upload, download and document upload each keep their own error text and error time, so a
        /// failure in one leaves the others' values untouched.
        /// </summary>
        public string VelroVelCloudPortingUploadLastError { get; set; }
        public DateTime? VelroVelCloudPortingUploadLastErrorTime { get; set; }
        public string VelroVelCloudPortingDownloadLastError { get; set; }
        public DateTime? VelroVelCloudPortingDownloadLastErrorTime { get; set; }
        public string VelroVelCloudPortingUploadDocumentiLastError { get; set; }
        public DateTime? VelroVelCloudPortingUploadDocumentiLastErrorTime { get; set; }
        /// <summary>
        /// Nullable bools give a third state, null, distinct from false.
        /// </summary>
        public bool? IsIdleMode { get; set; }
        public DateTime? UpdIdleModeActiveTime { get; set; }
        public bool? IsCleanDuplicatedRecord { get; set; }
        public string UtenteSoggettoDescrizione { get; set; }
        public long? UtenteId { get; set; }
        public string AziendaAppartenenzaDescrizione { get; set; }
        public long? AziendaAppartenenzaId { get; set; }
        public bool? IsAbilitaBackgroundPortingDocumenti { get; set; }
        /// <summary>
        /// Nullable, so it can be left unset instead of reading as 0.
        /// </summary>
        public int? BatchRowBackgroudPortingDocumenti { get; set; }
        public string StatusBackgroundPortingDocumenti { get; set; }
        public string VelroVelCloudPortingConfig { get; set; }
        public string UltimaChiamataApi { get; set; }
        /// <summary>
        /// Kept as a string, so the JSON travels unparsed.
        /// </summary>
        public string ConteggiDueJson { get; set; }
        public string ChangeTrackingUploadStatus { get; set; }
        /// <summary>
        /// Not initialised, so it stays null until set and must be checked before iterating.
        /// </summary>
        public List<ChiusuraStatusDto> ChiusureStatus { get; set; }
    }

    public class ChiusuraStatusDto
    {
        public FwkEnumeratori.ArrivataChiusuraType ArrivataChiusuraType { get; set; }
        public FwkEnumeratori.TipologiaChiusuraType TipologiaChiusuraType { get; set; }

        public long? AziendaId { get; set; }
        public long? CassaId { get; set; }
        public long? MagazzinoId { get; set; }
        public string AziendaDescrizione { get; set; }
        public string CassaDescrizione { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public DateTime? DataGiornoCompetenza { get; set; }
        /// <summary>
        /// Opening hours are strings, not times, so their format is whatever the sender writes.
        /// </summary>
        public string OrarioEsercizioDa { get; set; }
        public string OrarioEsercizioA { get; set; }
        /// <summary>
        /// Two separate nullable timestamp pairs, DataCreazGestionale with DataModGestionale and
        /// DataCreaz with DataMod, kept apart from each other.
        /// </summary>
        public DateTime? DataCreazGestionale { get; set; }
        public DateTime? DataModGestionale { get; set; }

        public DateTime? DataCreaz { get; set; }
        public DateTime? DataMod { get; set; }
    }

}
