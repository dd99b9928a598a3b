/*
 * Holds a subject record for reading, with its addresses as a nested collection. Role flags mark
 * it as customer, supplier, contact, user and other roles. Keys for tax, payment, price list,
 * business sector, source, group, currency and preferred language sit next to text fields from
 * those records, so a caller can show them without another lookup. Each consent comes as a flag
 * with an optional start and end date.
 */
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto
{
    public class SoggettoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Starting the address collection empty lets callers add to it or loop over it on a new
        /// instance without a null check.
        /// </summary>
        public SoggettoDto()
        {
            // The HashSet drops an address that equals one already held, using the element type's
            // Equals and GetHashCode.
            SoggettiIndirizziDto = new HashSet<SoggettoIndirizzoDto>();
        }

        public string RecuperoPrezzoListinoTypeDescrizione { get; set; }
        public string SoggettoTypeDescrizione { get; set; }
        public string ImpostaDescrizione { get; set; }
        public string PagamentoDescrizione { get; set; }
        public string ListinoDescrizione { get; set; }
        public string SettoreAttivitaDescrizione { get; set; }
        public string SettoreAttivitaCategoriaAttivitaDescrizione { get; set; }
        public string SettoreAttivitaCategoriaAttivitaCodice { get; set; }
        /// <summary>
        /// Held as text, unlike the long? keys elsewhere in this class.
        /// </summary>
        public string SettoreAttivitaCategoriaAttivitaId { get; set; }
        public string FonteProvenienzaDescrizione { get; set; }
        public string GruppoSoggettoDescrizione { get; set; }
        public string ValutaAcquistoSimbolo { get; set; }
        public string ValutaAcquistoCodice { get; set; }
        public string ScontoTypeDescrizione { get; set; }
        public string PagamentoCodice { get; set; }
        /// <summary>
        /// Enum fields, so without a value they hold the enum's zero value.
        /// </summary>
        public PagamentoAppoggioBancarioType PagamentoPagamentoAppoggioBancarioType { get; set; }
        public string LinguaPreferitaTagIETF { get; set; }
        public PrioritaSpeseIncassoPagamentoType PagamentoModalitaIncassoDiRiferimentoPrioritaSpeseIncassoPagamentoType { get; set; }
        public PrioritaSpeseBolloPagamentoType PagamentoModalitaIncassoDiRiferimentoPrioritaSpeseBolloPagamentoType { get; set; }
        public string TagString { get; set; }

        /// <summary>
        /// Virtual and settable, so after the constructor's empty set it can be replaced, including
        /// with null.
        /// </summary>
        public virtual ICollection<SoggettoIndirizzoDto> SoggettiIndirizziDto { get; set; }
        public string Guid { get; set; }
        public string ExternalCustomerIdentifierWebApp { get; set; }
        public string ExternalCustomerIdentifierDordator { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public SoggettoType SoggettoType { get; set; }
        /// <summary>
        /// The role flags are independent bools, so one subject can be customer and supplier at
        /// once; SoggettoType is a separate enum.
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
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public long? ListinoId { get; set; }
        public long? SettoreAttivitaId { get; set; }
        public long? FonteProvenienzaId { get; set; }
        public string FatturaElettronicaCodiceUnivoco { get; set; }
        public string FatturaElettronicaCodiceDestinatario { get; set; }
        public string Pec { get; set; }
        /// <summary>
        /// ScontoType sits next to Sconto, which is text; this class does not fix its format.
        /// </summary>
        public ScontoType ScontoType { get; set; }
        public string Sconto { get; set; }
        public long? ValutaAcquistoId { get; set; }
        /// <summary>
        /// Nothing here ties a consent flag to its dates: a flag can be true with both dates null,
        /// or false with dates set.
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
        public SessoType SessoType { get; set; }
        public bool IsConsensoMarketingEInvio { get; set; }
        /// <summary>
        /// The marketing, profiling and third-party consent dates use Inizio and Fine without the
        /// Data prefix of the earlier groups.
        /// </summary>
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
        /// Optional costs, where null stays distinct from an explicit 0.
        /// </summary>
        public decimal? SpeseIncasso { get; set; }
        public decimal? SpeseBollo { get; set; }
        public decimal? SpeseTrasporto { get; set; }
        public string CodiceRegimeFiscale { get; set; }
        /// <summary>
        /// Independent flags; nothing in this class makes one imply the other.
        /// </summary>
        public bool IsPubblicaAmministrazione { get; set; }
        public bool IsSplitPayment { get; set; }
    }
}
