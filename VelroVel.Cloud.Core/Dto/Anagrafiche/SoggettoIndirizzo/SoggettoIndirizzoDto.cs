/*
 * Holds a subject's address as a read class and a save class. The read class repeats the owner's
 * name, contacts, tax codes, sex, birth date, language tag and consent groups, so an address row
 * can be shown or used without loading the subject. The save class takes the place keys alongside
 * free-text municipality, province and state.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo
{
    public class SoggettoIndirizzoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Text of the linked municipality, province, state and zone, next to the keys declared
        /// below.
        /// </summary>
        public string ComuneDescrizione { get; set; }
        public string ProvinciaDescrizione { get; set; }
        public string StatoDescrizione { get; set; }
        public string ZonaDescrizione { get; set; }
        public string SoggettoNome { get; set; }
        public string SoggettoCognome { get; set; }
        public string SoggettoEmail { get; set; }
        public string SoggettoTelefono { get; set; }
        public string SoggettoCodiceFiscale { get; set; }
        public string SoggettoPartitaIva { get; set; }
        public SessoType SoggettoSessoType { get; set; }
        public DateTime? SoggettoDataDiNascita { get; set; }
        /// <summary>
        /// Each consent appears as a flag with optional start and end dates, matching the subject's
        /// own fields with a Soggetto prefix.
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
        public string SoggettoLinguaPreferitaTagIETF { get; set; }

        /// <summary>
        /// Every key is nullable, so an address can be sent with any of its subject, place or zone
        /// keys missing.
        /// </summary>
        public long? SoggettoId { get; set; }
        public string Indirizzo { get; set; }
        public string CAP { get; set; }
        public long? ComuneId { get; set; }
        public long? ProvinciaId { get; set; }
        public long? StatoId { get; set; }
        /// <summary>
        /// The house number is a string kept apart from Indirizzo, so a value such as 12B fits.
        /// </summary>
        public string NumeroCivico { get; set; }
        /// <summary>
        /// Nothing in this class limits a subject to a single default address.
        /// </summary>
        public bool IsIndirizzoPredefinito { get; set; }
        public long? ZonaId { get; set; }
    }

    public class SoggettoIndirizzoDtoSave : BaseEntityDtoSave
    {
        /// <summary>
        /// Free-text place names sit next to the keys; this class does not decide which one wins
        /// when both are sent.
        /// </summary>
        public string ComuneString { get; set; }
        public string ProvinciaString { get; set; }
        public string StatoString { get; set; }
        public long? SoggettoId { get; set; }
        public string Indirizzo { get; set; }
        public string CAP { get; set; }
        public long? ComuneId { get; set; }
        public long? ProvinciaId { get; set; }
        public long? StatoId { get; set; }
        public string NumeroCivico { get; set; }
        public bool IsIndirizzoPredefinito { get; set; }
        public long? ZonaId { get; set; }
    }
}
