namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    using VelroVel.Cloud.Core.Entities.Abilitazione;
    using VelroVel.Cloud.Core.Entities.Base;
    using VelroVel.Cloud.Core.Entities.Pagamenti;
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    /// <summary>
    /// Rappresenta l'entità Soggetto.
    /// </summary>
    public class Soggetto : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Collections start empty so a new subject can receive links, destinations, banks, tags
        /// and addresses before saving.
        /// </summary>
        public Soggetto()
        {
            this.SoggettoLegami = new HashSet<SoggettoLegame>();
            this.Destinazioni = new HashSet<Destinazione>();
            this.SoggettoBanche = new HashSet<SoggettoBanca>();
            this.SoggettoTags = new List<SoggettoTag>();
            this.Indirizzi = new List<SoggettoIndirizzo>();
        }


        /// <summary>
        /// Gets or sets the Guid.
        /// Colonna usata per identificare in modo univoco il soggetto.
        /// </summary>
        public string Guid { get; set; } = System.Guid.NewGuid().ToString();
        
        /// <summary>
        /// Gets or sets the ExternalCustomerIdentifierWebApp.
        /// Colonna usata dalla WebApp per identificare in modo univoco il soggetto.
        /// </summary>
        public string ExternalCustomerIdentifierWebApp { get; set; }
        
        /// <summary>
        /// Gets or sets the ExternalCustomerIdentifierDordator.
        /// Codice cliente associato a questo soggetto nel sistema esterno.
        /// </summary>
        public string ExternalCustomerIdentifierDordator { get; set; }
        
        
        /// <summary>
        /// Not persisted; tags joined into one string for display.
        /// </summary>
        [NotMapped]
        public string TagString { get; set; }

        /// <summary>
        /// Not persisted; name of the source for display, next to FonteProvenienzaId.
        /// </summary>
        [NotMapped]
        public string FonteProvenienzaString { get; set; }


        /// <summary>
        /// Gets or sets the SoggettoType.
        /// </summary>
        public SoggettoType SoggettoType { get; set; }

        /// <summary>
        /// Gets or sets the IsCliente.
        /// </summary>
        public bool IsCliente { get; set; }

        /// <summary>
        /// Gets or sets the IsFornitore.
        /// </summary>
        public bool IsFornitore { get; set; }

        /// <summary>
        /// Gets or sets the IsContatto.
        /// </summary>
        public bool IsContatto { get; set; }

        /// <summary>
        /// Gets or sets the IsUtente.
        /// </summary>
        public bool IsUtente { get; set; }

        /// <summary>
        /// Gets or sets the IsAgente.
        /// </summary>
        public bool IsAgente { get; set; }

        /// <summary>
        /// Gets or sets the IsVettore.
        /// </summary>
        public bool IsVettore { get; set; }

        /// <summary>
        /// Gets or sets the IsAzienda.
        /// </summary>
        public bool IsAzienda { get; set; }

        /// <summary>
        /// The role flags are independent, so one subject can be customer, supplier, delivery
        /// person and staff at the same time.
        /// </summary>
        public bool IsFattorino { get; set; } 

        public bool IsFornitoreBuono { get; set; }
        
        /// <summary>
        /// The scheduling flags mark a subject that appears in scheduling, counts people in it or
        /// receives its notifications.
        /// </summary>
        public bool IsUtenteSchedulazione { get; set; }

        public bool IsUtenteSchedulazioneConteggioPersone { get; set; }

        public bool IsUtenteNotificaSchedulazione { get; set; }

        public bool IsPersonale { get; set; }

        /// <summary>
        /// Gets or sets the Nome.
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Gets or sets the Cognome.
        /// </summary>
        public string Cognome { get; set; }

        /// <summary>
        /// Gets or sets the RagioneSociale.
        /// </summary>
        public string RagioneSociale { get; set; }

        /// <summary>
        /// Gets or sets the PartitaIva.
        /// </summary>
        public string PartitaIva { get; set; }

        /// <summary>
        /// Gets or sets the CodiceFiscale.
        /// </summary>
        public string CodiceFiscale { get; set; }

        /// <summary>
        /// Gets or sets the Telefono.
        /// </summary>
        public string Telefono { get; set; }

        /// <summary>
        /// Gets or sets the Telefono2.
        /// </summary>
        public string Telefono2 { get; set; }

        /// <summary>
        /// Gets or sets the Fax.
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets the Email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the SitoInternet.
        /// </summary>
        public string SitoInternet { get; set; }

        /// <summary>
        /// Gets or sets the Note.
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Gets or sets the Imposta.
        /// </summary>
        public virtual Imposta Imposta { get; set; }

        /// <summary>
        /// Gets or sets the ImpostaId.
        /// </summary>
        public Nullable<long> ImpostaId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsAttivo.
        /// </summary>
        public bool IsAttivo { get; set; }

        /// <summary>
        /// Gets or sets the Pagamento.
        /// </summary>
        public virtual Pagamento Pagamento { get; set; }

        /// <summary>
        /// Gets or sets the PagamentoId.
        /// </summary>
        public Nullable<long> PagamentoId { get; set; }

        /// <summary>
        /// Gets or sets the ScontoType.
        /// </summary>
        public ScontoType ScontoType { get; set; }

        /// <summary>
        /// Gets or sets the Sconto.
        /// </summary>
        public string Sconto { get; set; }

        /// <summary>
        /// Gets or sets the ValutaAcquisto.
        /// </summary>
        public virtual Valuta ValutaAcquisto { get; set; }

        /// <summary>
        /// Gets or sets the ValutaAcquistoId.
        /// </summary>
        public Nullable<long> ValutaAcquistoId { get; set; }

        /// <summary>
        /// Gets or sets the RecuperoPrezzoListinoType.
        /// </summary>
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }

        /// <summary>
        /// Gets or sets the Listino.
        /// </summary>
        public virtual Listino Listino { get; set; }

        /// <summary>
        /// Gets or sets the ListinoId.
        /// </summary>
        public Nullable<long> ListinoId { get; set; }

        /// <summary>
        /// Gets or sets the SettoreAttivita.
        /// </summary>
        public virtual SettoreAttivita SettoreAttivita { get; set; }

        /// <summary>
        /// Gets or sets the SettoreAttivitaId.
        /// </summary>
        public Nullable<long> SettoreAttivitaId { get; set; }

        /// <summary>
        /// Gets or sets the FonteProvenienza.
        /// </summary>
        public virtual FonteProvenienza FonteProvenienza { get; set; }

        /// <summary>
        /// Gets or sets the FonteProvenienzaId.
        /// </summary>
        public Nullable<long> FonteProvenienzaId { get; set; }

        /// <summary>
        /// Gets or sets the FatturaElettronicaCodiceUnivoco.
        /// </summary>
        public string FatturaElettronicaCodiceUnivoco { get; set; }

        /// <summary>
        /// Recipient code for electronic invoices; Pec is the certified email used as the
        /// alternative channel.
        /// </summary>
        public string FatturaElettronicaCodiceDestinatario { get; set; }

        public string Pec { get; set; }

        /// <summary>
        /// Each consent has a flag plus optional start and end dates; a null end date leaves the
        /// consent open-ended.
        /// </summary>
        public bool IsConsensoNotifiche { get; set; }

        public Nullable<DateTime> ConsensoNotificheDataInizio { get; set; }

        public Nullable<DateTime> ConsensoNotificheDataFine { get; set; }


        /// <summary>
        /// Consent to data processing, with its own validity period.
        /// </summary>
        public bool IsConsensoTrattamentoDati { get; set; }

        public Nullable<DateTime> ConsensoTrattamentoDatiDataInizio { get; set; }

        public Nullable<DateTime> ConsensoTrattamentoDatiDataFine { get; set; }


        public bool IsConsensoEmail { get; set; }

        public Nullable<DateTime> ConsensoEmailDataInizio { get; set; }

        public Nullable<DateTime> ConsensoEmailDataFine { get; set; }


        public bool IsConsensoSms { get; set; }

        public Nullable<DateTime> ConsensoSmsDataInizio { get; set; }

        public Nullable<DateTime> ConsensoSmsDataFine { get; set; }


        /// <summary>
        /// Marketing consent; the dates use the ConsensoConsenso prefix, unlike the consents above.
        /// </summary>
        public bool IsConsensoMarketingEInvio { get; set; }

        public Nullable<DateTime> ConsensoConsensoMarketingEInvioInizio { get; set; }

        public Nullable<DateTime> ConsensoConsensoMarketingEInvioFine { get; set; }


        public bool IsConsensoProfilazione { get; set; }

        public Nullable<DateTime> ConsensoConsensoProfilazioneInizio { get; set; }

        public Nullable<DateTime> ConsensoConsensoProfilazioneFine { get; set; }


        /// <summary>
        /// Consent to share data with third parties, with its own validity dates.
        /// </summary>
        public bool IsConsensoCessioneDatiATerzi { get; set; }

        public Nullable<DateTime> ConsensoCessioneDatiATerziInizio { get; set; }

        public Nullable<DateTime> ConsensoCessioneDatiATerziFine { get; set; }

        public Nullable<DateTime> DataDiNascita { get; set; }

        /// <summary>
        /// Referral code that a customer can pass to others.
        /// </summary>
        public string CodicePortaUnAmico { get; set; }


        /// <summary>
        /// Optional group the subject belongs to.
        /// </summary>
        public virtual GruppoSoggetto GruppoSoggetto { get; set; }
        public Nullable<long> GruppoSoggettoId { get; set; }

        public string Matricola { get; set; }

        /// <summary>
        /// Stored as an enum value from FwkEnumeratori.
        /// </summary>
        public SessoType SessoType { get; set; }


        /// <summary>
        /// Optional preferred language, used with the Traduzione records.
        /// </summary>
        public virtual Lingua LinguaPreferita { get; set; }
        public Nullable<long> LinguaPreferitaId { get; set; }

        /// <summary>
        /// Gets or sets the SpeseIncasso.
        /// </summary>
        public Nullable<decimal> SpeseIncasso { get; set; }


        /// <summary>
        /// Gets or sets the SpeseBollo.
        /// </summary>
        public Nullable<decimal> SpeseBollo { get; set; }


        /// <summary>
        /// Gets or sets the SpeseTrasporto.
        /// </summary>
        public Nullable<decimal> SpeseTrasporto { get; set; }


        /// <summary>
        /// Gets or sets the RegimeFiscale.
        /// </summary>
        public string CodiceRegimeFiscale { get; set; }


        /// <summary>
        /// Public administration customers use their own electronic invoicing rules; split payment
        /// below is set separately.
        /// </summary>
        public bool IsPubblicaAmministrazione { get; set; }


        /// <summary>
        /// When set, the VAT on invoices is paid by the customer directly instead of being
        /// collected by the seller.
        /// </summary>
        public bool IsSplitPayment { get; set; }

        /// <summary>
        /// Gets or sets the SoggettoLegami.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<SoggettoLegame> SoggettoLegami { get; set; }

        /// <summary>
        /// Gets or sets the Destinazioni.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<Destinazione> Destinazioni { get; set; }

        /// <summary>
        /// Gets or sets the SoggettoBanche.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<SoggettoBanca> SoggettoBanche { get; set; }

        /// <summary>
        /// Tags and addresses use List while the other collections use HashSet; both satisfy
        /// ICollection for Entity Framework.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<SoggettoTag> SoggettoTags { get; set; }

        /// <summary>
        /// Every address of the subject; IsIndirizzoPredefinito on each row marks the default one.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<SoggettoIndirizzo> Indirizzi { get; set; }
        
    }

}
