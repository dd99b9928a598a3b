/*
 * Read-side destination of a subject: it points to a subject and one of its addresses through
 * non-nullable ids and flags whether it is the default and whether it is used for invoicing.
 * Around those four fields it carries a large set of address and subject fields, so that data
 * comes with the destination itself. DestinazioneDtoSave keeps only SoggettoId,
 * SoggettoIndirizzoId and the two flags.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Destinazione
{
    public class DestinazioneDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Properties prefixed SoggettoIndirizzo describe the linked address: street, CAP, civic
        /// number, zone and place names, with optional ids for the places and zone.
        /// </summary>
        public string SoggettoIndirizzoSoggettoDescrizione { get; set; }
        public string SoggettoIndirizzoIndirizzo { get; set; }
        public string SoggettoIndirizzoCAP { get; set; }
        public string SoggettoIndirizzoComuneDescrizione { get; set; }
        public string SoggettoIndirizzoProvinciaDescrizione { get; set; }
        public string SoggettoIndirizzoStatoDescrizione { get; set; }
        public string SoggettoIndirizzoNumeroCivico { get; set; }
        public bool SoggettoIndirizzoIsIndirizzoPredefinito { get; set; }
        public long? SoggettoIndirizzoComuneId { get; set; }
        public long? SoggettoIndirizzoProvinciaId { get; set; }
        public long? SoggettoIndirizzoStatoId { get; set; }
        /// <summary>
        /// Properties prefixed SoggettoIndirizzoSoggetto describe the subject reached through the
        /// address. SoggettoIndirizzoSoggettoId is non-nullable, like SoggettoId below, and nothing
        /// in this class forces the two to be equal.
        /// </summary>
        public bool SoggettoIndirizzoSoggettoIsCliente { get; set; }
        public bool SoggettoIndirizzoSoggettoIsFornitore { get; set; }
        public long SoggettoIndirizzoSoggettoId { get; set; }
        public long? SoggettoIndirizzoZonaId { get; set; }
        public string SoggettoIndirizzoZonaDescrizione { get; set; }
        public string SoggettoIndirizzoSoggettoCodice { get; set; }
        public string SoggettoIndirizzoSoggettoNome { get; set; }
        public string SoggettoIndirizzoSoggettoCognome { get; set; }
        public string SoggettoIndirizzoSoggettoPartitaIva { get; set; }
        public string SoggettoIndirizzoSoggettoTelefono { get; set; }
        public string SoggettoIndirizzoSoggettoEmail { get; set; }
        public string SoggettoIndirizzoSoggettoCodiceFiscale { get; set; }
        public string SoggettoIndirizzoSoggettoLinguaPreferitaTagIETF { get; set; }
        /// <summary>
        /// Non-nullable enum, so it reads as the enum's zero value when unset; the same holds for
        /// SoggettoSessoType.
        /// </summary>
        public SessoType SoggettoIndirizzoSoggettoSessoType { get; set; }
        public DateTime? SoggettoIndirizzoSoggettoDataDiNascita { get; set; }
        /// <summary>
        /// Properties prefixed Soggetto without Indirizzo describe the subject of SoggettoId
        /// directly: contact fields first, then the consent groups.
        /// </summary>
        public string SoggettoEmail { get; set; }
        public string SoggettoNome { get; set; }
        public string SoggettoCognome { get; set; }
        public string SoggettoTelefono { get; set; }
        public string SoggettoCodiceFiscale { get; set; }
        public string SoggettoPartitaIva { get; set; }
        public SessoType SoggettoSessoType { get; set; }
        public DateTime? SoggettoDataDiNascita { get; set; }
        /// <summary>
        /// Each consent is a bool plus an optional start and end date. The dates are nullable and
        /// independent of the flag, so a true flag may come with no dates and a false flag may come
        /// with dates.
        /// </summary>
        public bool SoggettoIsConsensoNotifiche { get; set; }
        public DateTime? SoggettoConsensoNotificheDataInizio { get; set; }
        public DateTime? SoggettoConsensoNotificheDataFine { get; set; }
        public bool SoggettoIsConsensoTrattamentoDati { get; set; }
        public DateTime? SoggettoConsensoTrattamentoDatiDataInizio { get; set; }
        public DateTime? SoggettoConsensoTrattamentoDatiDataFine { get; set; }
        public bool SoggettoIsConsensoEmail { get; set; }
        public DateTime? SoggettoConsensoEmailDataInizio { get; set; }
        public DateTime? SoggettoConsensoEmailDataFine { get; set; }
        public bool SoggettoIsConsensoSms { get; set; }
        public DateTime? SoggettoConsensoSmsDataInizio { get; set; }
        public DateTime? SoggettoConsensoSmsDataFine { get; set; }
        public bool SoggettoIsConsensoMarketingEInvio { get; set; }
        public DateTime? SoggettoConsensoConsensoMarketingEInvioInizio { get; set; }
        public DateTime? SoggettoConsensoConsensoMarketingEInvioFine { get; set; }
        public bool SoggettoIsConsensoProfilazione { get; set; }
        public DateTime? SoggettoConsensoConsensoProfilazioneInizio { get; set; }
        public DateTime? SoggettoConsensoConsensoProfilazioneFine { get; set; }
        public bool SoggettoIsConsensoCessioneDatiATerzi { get; set; }
        public DateTime? SoggettoConsensoCessioneDatiATerziInizio { get; set; }
        public DateTime? SoggettoConsensoCessioneDatiATerziFine { get; set; }
        /// <summary>
        /// Destination code; unlike most records here, it has no Descrizione.
        /// </summary>
        public string Codice { get; set; }
        /// <summary>
        /// SoggettoId and SoggettoIndirizzoId are the only non-nullable links; an unset one reads
        /// 0.
        /// </summary>
        public long SoggettoId { get; set; }
        public long SoggettoIndirizzoId { get; set; }
        public bool IsPredefinito { get; set; }
        public bool IsFatturazione { get; set; }
    }
}
