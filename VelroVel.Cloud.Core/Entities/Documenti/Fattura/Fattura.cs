using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using VelroVel.Cloud.Core.Entities.Documenti.MovimentoMagazzino;
using VelroVel.Cloud.Core.Entities.MiniComanda;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Documenti.Fattura
{
    /// <summary>
    /// Entità per la testata della fattura
    /// </summary>
    public class Fattura : BaseTestataDocumentoEntity
    {
        #region Constructors
        /// <summary>
        /// Runs the base header constructor before the five child collections are created.
        /// </summary>
        public Fattura() : base()
        {
            // Every child collection starts empty, not null. This lets a new invoice take rows,
            // payments, costs, collections and public-administration data before its first save.
            // Public-administration data is held as a collection, so one invoice can carry more
            // than one such reference.
            FatturaDettagli = new HashSet<FatturaDettaglio>();
            FatturaPagamenti = new HashSet<FatturaPagamento>();
            FatturaSpese = new HashSet<FatturaSpesa>();
            FatturaIncasso = new HashSet<FatturaIncasso>();
            FatturaPubblicaAmministrazione = new HashSet<FatturaPubblicaAmministrazione>();
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Se è null va a priori su null dovendo prima spedire la fattura allo SDI oppure se è 0 null
        /// </summary>
        public FatturaElettronicaEsitoEsportazioneType FatturaElettronicaEsitoEsportazioneType { get; set; }

        /// <summary>
        /// Se è null va a priori su null dovendo prima effettuare la gestione del file fattura elettronica
        /// </summary>
        public FatturaElettronicaEsitoInvioType FatturaElettronicaEsitoInvioType { get; set; }


        #region EsitoChiamata Fatturazione Elettronica
        /// <summary>
        /// E' la variabile esito dove vedo la risposta dell'operazione
        /// </summary>
        public string FatturaElettronicaEsitoUltimaOperazione { get; set; }

        /// <summary>
        /// E' la dtaa dell'operazione
        /// </summary>        
        public DateTime? FatturaElettronicaDataOraUltimaOperazione { get; set; }
        #endregion EsitoChiamata Fatturazione Elettronica

        #region Ritenuta
        /// <summary>
        /// Attiva ritenuta
        /// </summary>
        public bool IsAttivaRitenuta1 { get; set; }

        /// <summary>
        /// Attiva ritenuta
        /// </summary>
        public bool IsAttivaRitenuta2 { get; set; }

        /// <summary>
        /// Calcolo della ritenuta qualora il saldo è negativo
        /// </summary>
        public decimal? Ritenuta1 { get; set; }

        /// <summary>
        /// Calcolo della ritenuta
        /// </summary>
        public decimal? Ritenuta2 { get; set; }

        #endregion Ritenuta

        #region IndirizziFatturazioneSpedizione
        /// <summary>
        /// Soggetto indirizzo destinatario
        /// </summary>
        public virtual SoggettoIndirizzo SoggettoIndirizzoDestinatario { get; set; }


        /// <summary>
        /// PK di SoggettoIndirizzoDestinatario
        /// </summary>
        public long? SoggettoIndirizzoDestinatarioId { get; set; }

        /// <summary>
        /// Soggetto indirizzo spedizione
        /// </summary>
        public virtual SoggettoIndirizzo SoggettoIndirizzoSpedizioneDocumento { get; set; }

        /// <summary>
        /// PK di SoggettoIndirizzoSpedizioneDocumento
        /// </summary>
        public long? SoggettoIndirizzoSpedizioneDocumentoId { get; set; }
        #endregion IndirizziFatturazioneSpedizione

        #region Dichiarazione di intento
        /// <summary>
        /// PK di DichiarazioneIntento
        /// </summary>
        public long? DichiarazioneIntentoId { get; set; }

        /// <summary>
        /// DichiarazioneIntento
        /// </summary>
        public virtual DichiarazioneIntento DichiarazioneIntento { get; set; }
        #endregion Dichiarazione di intento

        #region MiniComanda
        /// <summary>
        /// Comanda mini
        /// </summary>
        public virtual MiniComanda.MiniComanda MiniComanda { get; set; }

        /// <summary>
        /// Id di Comanda mini
        /// </summary>
        public long? MiniComandaId { get; set; }
        #endregion MiniComanda

        #region Asporto
        /// <summary>
        /// Per esporre la fattura in asporto
        /// True --> Asporto
        /// False --> Porto al tavolo
        /// </summary>
        public bool IsAsporto { get; set; }
        #endregion Asporto

        #region DDT
        /// <summary>
        /// FK di MovimentoMagazzino
        /// </summary>
        public virtual MovimentoMagazzino.MovimentoMagazzino MovimentoMagazzino { get; set; }

        /// <summary>
        /// Id di MovimentoMagazzino
        /// </summary>
        public long? MovimentoMagazzinoId { get; set; }
        #endregion DDT

        #region Spedizione magazzino
        /// <summary>
        /// This is an optional second warehouse, since its foreign key is nullable. It is separate
        /// from any warehouse set on the base header, so code that picks a warehouse must check
        /// which of the two it needs.
        /// </summary>
        public virtual Magazzino MagazzinoSecondario { get; set; }

        /// <summary>
        /// PK di MagazzinoSecondario
        /// </summary>
        public long? MagazzinoSecondarioId { get; set; }
        #endregion Spedizione magazzino

        #region TagUtm 
        /// <summary>
        /// Memorizza l'utm presente nell'url del widget mini comanda
        /// </summary>
        public string TagUtm { get; set; }

        #endregion TagUtm 

        #region Spese trasporto e bollo
        /// <summary>
        /// Spese incasso
        /// </summary>
        public decimal? SpeseIncasso { get; set; }


        /// <summary>
        /// Speza bollo
        /// </summary>
        public decimal? SpeseBollo { get; set; }


        /// <summary>
        /// Speza trasporto
        /// </summary>
        public decimal? SpeseTrasporto { get; set; }

        /// <summary>
        /// FK di Imposta
        /// </summary>
        public virtual Imposta ImpostaSpeseIncasso { get; set; }

        /// <summary>
        /// Id di Imposta
        /// </summary>
        public long? ImpostaSpeseIncassoId { get; set; }

        /// <summary>
        /// FK di Imposta
        /// </summary>
        public virtual Imposta ImpostaSpeseBollo { get; set; }

        /// <summary>
        /// Id di Imposta
        /// </summary>
        public long? ImpostaSpeseBolloId { get; set; }

        /// <summary>
        /// FK di Imposta
        /// </summary>
        public virtual Imposta ImpostaSpeseTrasporto { get; set; }

        /// <summary>
        /// Id di Imposta
        /// </summary>
        public long? ImpostaSpeseTrasportoId { get; set; }
        #endregion Spese trasporto e bollo

        #region Modifica scadenze
        /// <summary>
        /// True se l'utente  ha modificato una scadenza nella griglia di fatturazione delle scadenze.
        /// In questo caso il saldo viene messo a 0 in quanto l'utente ha modificato una scadenza ad esempio settata sul 10% maunimente
        /// e quindi non ha più senso verificare se il saldo calcolato è = agli incassi --> il sistema non mi fa eliminare la scadenza 
        /// mi dice che ha saldo ancora a 0 e non mi fa eliminare la scadenza
        /// </summary>
        public bool IsScadenzeModificate { get; set; }
        #endregion Modifica scadenze

        #region FatturaTrasporto
        /// <summary>
        /// DettaglioTrasporto su ordine cliente
        /// </summary>
        public virtual FatturaTrasporto FatturaTrasporto { get; set; }

        /// <summary>
        /// Id di DettaglioTrasporto
        /// </summary>
        public long? FatturaTrasportoId { get; set; }
        #endregion FatturaTrasporto

        #region IBAN
        /// <summary>
        /// IBAN
        /// </summary>
        public string Iban { get; set; }
        #endregion IBAN

        #region IsSplitPayment
        /// <summary>
        /// Split Payment
        /// </summary>
        public bool IsSplitPayment { get; set; }
        /// <summary>
        /// TotaleSplitPayment
        /// </summary>
        public decimal TotaleImpostaSplitPayment { get; set; }
        #endregion IsSplitPayment

        #region IdSDI
        /// <summary>
        /// Id SDI
        /// </summary>
        public long? IdSdi { get; set; }
        #endregion IdSDI

        #region Dettagli ed Associazioni


        /// <summary>
        /// Dettaglio del documento
        /// </summary>
        public virtual ICollection<FatturaDettaglio> FatturaDettagli { get; set; }


        /// <summary>
        /// FatturaPagamenti del documento
        /// </summary>
        public virtual ICollection<FatturaPagamento> FatturaPagamenti { get; set; }


        /// <summary>
        /// FatturaSpese del documento
        /// </summary>
        public virtual ICollection<FatturaSpesa> FatturaSpese { get; set; }

        /// <summary>
        /// FatturaIncasso del documento
        /// </summary>
        public virtual ICollection<FatturaIncasso> FatturaIncasso { get; set; }

        /// <summary>
        /// FatturaPubblicaAmministrazione
        /// </summary>
        public virtual ICollection<FatturaPubblicaAmministrazione> FatturaPubblicaAmministrazione { get; set; }
        #endregion Dettagli ed Associazioni

        #endregion
    }
}
