/*
 * Input for saving a Soggetto, combining in one record role flags, personal and company identity
 * fields, contact data, pricing and payment links, and a set of consents that each have a flag
 * with optional start and end dates. A new instance starts as PersonaFisica and with a freshly
 * generated Guid string, so a caller that needs another type or identifier must overwrite them.
 * Nullable ids mark optional links, and non-nullable enums without an initialiser hold their zero
 * value until set.
 */
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto
{
    public class SoggettoDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        /// <summary>
        /// The initialiser matters: an instance whose setter is never called keeps PersonaFisica
        /// instead of the enum's zero value.
        /// </summary>
        public FwkEnumeratori.SoggettoType SoggettoType { get; set; } = FwkEnumeratori.SoggettoType.PersonaFisica;
        public string ExternalCustomerIdentifierWebApp { get; set; }
        public string ExternalCustomerIdentifierDordator { get; set; }
        /// <summary>
        /// Role flags are independent booleans, so one Soggetto can hold several roles at once, for
        /// example IsCliente and IsFornitore both true.
        /// </summary>
        public bool IsCliente { get; set; }
        public bool IsFornitore { get; set; }
        public bool IsContatto { get; set; }
        public bool IsUtente { get; set; }
        public bool IsAgente { get; set; }
        public bool IsVettore { get; set; }
        public bool IsAzienda { get; set; }
        public bool IsFattorino { get; set; }
        public bool IsFornitoreBuono { get; set; }
        public bool IsUtenteSchedulazione { get; set; }
        public bool IsUtenteSchedulazioneConteggioPersone { get; set; }
        public bool IsUtenteNotificaSchedulazione { get; set; }
        public bool IsPersonale { get; set; }
        public string Nome { get; set; }
        public string Cognome { get; set; }
        public string RagioneSociale { get; set; }
        public string PartitaIva { get; set; }
        public string CodiceFiscale { get; set; }
        public string Telefono { get; set; }
        public string Telefono2 { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string SitoInternet { get; set; }
        public string Note { get; set; }
        public long? ImpostaId { get; set; }
        public bool IsAttivo { get; set; }
        public long? PagamentoId { get; set; }
        /// <summary>
        /// No initialiser here, so left unset it holds the enum's zero value, unlike SoggettoType
        /// above.
        /// </summary>
        public FwkEnumeratori.RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public long? ListinoId { get; set; }
        public long? SettoreAttivitaId { get; set; }
        public long? FonteProvenienzaId { get; set; }
        public string FatturaElettronicaCodiceUnivoco { get; set; }
        public string FatturaElettronicaCodiceDestinatario { get; set; }
        public string Pec { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        /// <summary>
        /// Sconto is a string rather than a decimal, so its format is not checked by this type.
        /// </summary>
        public string Sconto { get; set; }
        public long? ValutaAcquistoId { get; set; }
        /// <summary>
        /// Each consent is a flag plus nullable start and end dates; nothing here ties them
        /// together, so the flag can be true while both dates are null.
        /// </summary>
        public bool IsConsensoNotifiche { get; set; }
        public DateTime? ConsensoNotificheDataInizio { get; set; }
        public DateTime? ConsensoNotificheDataFine { get; set; }
        public bool IsConsensoTrattamentoDati { get; set; }
        public DateTime? ConsensoTrattamentoDatiDataInizio { get; set; }
        public DateTime? ConsensoTrattamentoDatiDataFine { get; set; }
        public bool IsConsensoEmail { get; set; }
        public DateTime? ConsensoEmailDataInizio { get; set; }
        public DateTime? ConsensoEmailDataFine { get; set; }
        public bool IsConsensoSms { get; set; }
        public DateTime? ConsensoSmsDataInizio { get; set; }
        public DateTime? ConsensoSmsDataFine { get; set; }
        public DateTime? DataDiNascita { get; set; }
        public string CodicePortaUnAmico { get; set; }
        public long? GruppoSoggettoId { get; set; }
        public string Matricola { get; set; }
        public FwkEnumeratori.SessoType SessoType { get; set; }
        public bool IsConsensoMarketingEInvio { get; set; }
        public DateTime? ConsensoConsensoMarketingEInvioInizio { get; set; }
        public DateTime? ConsensoConsensoMarketingEInvioFine { get; set; }
        public bool IsConsensoProfilazione { get; set; }
        public DateTime? ConsensoConsensoProfilazioneInizio { get; set; }
        public DateTime? ConsensoConsensoProfilazioneFine { get; set; }
        public bool IsConsensoCessioneDatiATerzi { get; set; }
        public DateTime? ConsensoCessioneDatiATerziInizio { get; set; }
        public DateTime? ConsensoCessioneDatiATerziFine { get; set; }
        public long? LinguaPreferitaId { get; set; }
        /// <summary>
        /// Nullable amounts let a missing value stay distinct from an explicit 0.
        /// </summary>
        public decimal? SpeseIncasso { get; set; }
        public decimal? SpeseBollo { get; set; }

        public decimal? SpeseTrasporto { get; set; }

        public string CodiceRegimeFiscale { get; set; }

        public bool IsPubblicaAmministrazione { get; set; }

        public bool IsSplitPayment { get; set; }
        /// <summary>
        /// Each new instance gets its own NewGuid value as text; System.Guid must be fully
        /// qualified because inside this class the simple name Guid binds to this string property,
        /// not the type.
        /// </summary>
        public string Guid { get; set; } = System.Guid.NewGuid().ToString();
    }
}
