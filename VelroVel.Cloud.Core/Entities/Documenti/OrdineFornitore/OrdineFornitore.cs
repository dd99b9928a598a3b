/*
 * Defines the header of a supplier order and its transport record as entity classes. The order
 * owns its lines through OrdiniFornitoriDettagli. Its single-valued virtual navigation properties
 * are each paired with a nullable long Id, so the transport, reference customer, destination and
 * place links are all optional. Beside those links it keeps plain text copies of names, address,
 * tax and bank codes, which change only when written directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;

namespace VelroVel.Cloud.Core.Entities.Documenti.OrdineFornitore
{
    /// <summary>
    /// Transport record of a supplier order; it adds no members and is reached through
    /// OrdineFornitore.OrdineFornitoreTrasporto.
    /// </summary>
    public class OrdineFornitoreTrasporto : BaseTrasportoDocumentoEntity
    {
        #region Constructors
        public OrdineFornitoreTrasporto() : base()
        {
        }
        #endregion Constructors
    }

    /// <summary>
    /// Supplier order header; common header fields come from BaseTestataDocumentoEntity, and this
    /// class adds status, dates, transport, lines and the reference customer and destination data.
    /// </summary>
    public class OrdineFornitore : BaseTestataDocumentoEntity
    {

        #region Constructors

        public OrdineFornitore() : base()
        {
            // Starts as an empty set so lines can be added to a new order without a null check;
            // adding the same line twice keeps one copy under the line type's equality.
            OrdiniFornitoriDettagli = new HashSet<OrdineFornitoreDettaglio>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The constructor leaves this unset, so a new order holds the zero value of
        /// StatoOrdineType until a status is assigned.
        /// </summary>
        public StatoOrdineType StatoOrdineType { get; set; }

        
        /// <summary>
        /// Data consegna effettiva di un ordine.
        /// </summary>
        public DateTime? DataConsegna { get; set; }


        /// <summary>
        /// Data spedizione ordine
        /// </summary>
        public DateTime? DataSpedizione { get; set; }


        /// <summary>
        /// Nota che la validità dell'offerta è da intendersi fino ad esaurimento scorte
        /// </summary>
        public string NoteValiditaOfferta { get; set; }

 
        /// <summary>
        /// DettaglioTrasporto su ordine
        /// </summary>
        public virtual OrdineFornitoreTrasporto OrdineFornitoreTrasporto { get; set; }

        /// <summary>
        /// Id di OrdineTrasporto
        /// </summary>
        public long? OrdineFornitoreTrasportoId { get; set; }

        /// <summary>
        /// Dettagli dell'ordine
        /// </summary>
        public virtual ICollection<OrdineFornitoreDettaglio> OrdiniFornitoriDettagli { get; set; }

        #region Cliente Riferimento e Destinazione Riferimento
        /// <summary>
        /// Free text stored beside the ClienteRiferimento link; nothing in this class ties it to
        /// that Soggetto.
        /// </summary>
        public string ReferenteClienteRiferimento { get; set; }


        #region PkFk
        /// <summary>
        /// Cliente riferimento
        /// </summary>
        public virtual Soggetto ClienteRiferimento { get; set; }

        /// <summary>
        /// PK di Cliente riferimento
        /// </summary>
        public long? ClienteRiferimentoId { get; set; }

        /// <summary>
        /// Comune
        /// </summary>
        public virtual Comune StoricoClienteRiferimentoComune { get; set; }

        /// <summary>
        /// PK di StoricoClienteRiferimentoComune
        /// </summary>
        public long? StoricoClienteRiferimentoComuneId { get; set; }

        /// <summary>
        /// Provincia
        /// </summary>
        public virtual Provincia StoricoClienteRiferimentoProvincia { get; set; }

        /// <summary>
        /// PK di StoricoClienteRiferimentoProvincia
        /// </summary>
        public long? StoricoClienteRiferimentoProvinciaId { get; set; }

        /// <summary>
        /// Stato
        /// </summary>
        public virtual Stato StoricoClienteRiferimentoStato { get; set; }

        /// <summary>
        /// PK di StoricoClienteRiferimentoStato
        /// </summary>
        public long? StoricoClienteRiferimentoStatoId { get; set; }


        #endregion PkFk

        /// <summary>
        /// From here to StoricoClienteRiferimento_CodiceFiscale are text copies of the reference
        /// customer's data, separate from the ClienteRiferimento link: editing the linked Soggetto
        /// leaves them as they were. All may be null, for example when no reference customer is
        /// set.
        /// </summary>
        public string StoricoClienteRiferimento_Nome { get; set; }
        public string StoricoClienteRiferimento_Cognome { get; set; }
        public string StoricoClienteRiferimento_RagioneSociale { get; set; }
        public string StoricoClienteRiferimento_Indirizzo { get; set; }
        public string StoricoClienteRiferimento_NumeroCivico { get; set; }
        /// <summary>
        /// A string, so a postal code with leading zeros such as 00100 keeps all five digits.
        /// </summary>
        public string StoricoClienteRiferimento_CAP { get; set; }
        /// <summary>
        /// Place names stored as text next to the StoricoClienteRiferimentoComuneId, ProvinciaId
        /// and StatoId links; this class does not check that the text and the link agree.
        /// </summary>
        public string StoricoClienteRiferimento_Comune { get; set; }
        public string StoricoClienteRiferimento_Provincia { get; set; }
        public string StoricoClienteRiferimento_Stato { get; set; }
        public string StoricoClienteRiferimento_PartitaIva { get; set; }
        public string StoricoClienteRiferimento_CodiceFiscale { get; set; }

        //Banca su cliente riferimento
        public string StoricoClienteRiferimentoBanca_AbiCodice { get; set; }
        /// <summary>
        /// ABI and CAB codes are kept as text, so a code starting with 0 keeps that digit; each
        /// code and its description are set independently.
        /// </summary>
        public string StoricoClienteRiferimentoBanca_AbiDescrizione { get; set; }
        public string StoricoClienteRiferimentoBanca_CabCodice { get; set; }
        public string StoricoClienteRiferimentoBanca_CabDescrizione { get; set; }
        #endregion //Cliente Riferimento e Destinazione Riferimento

        #region Destinazione riferimento 
        #region PkFk
        /// <summary>
        /// Soggetto indirizzo destinatario
        /// </summary>
        public virtual Destinazione DestinazioneRiferimento { get; set; }

        /// <summary>
        /// PK di SoggettoIndirizzoDestinatario
        /// </summary>
        public long? DestinazioneRiferimentoId { get; set; }

        /// <summary>
        /// Comune
        /// </summary>
        public virtual Comune StoricoDestinazioneRiferimentoSoggettoIndirizzoComune { get; set; }

        /// <summary>
        /// PK di StoricoDestinazioneRiferimentoSoggettoIndirizzoComune
        /// </summary>
        public long? StoricoDestinazioneRiferimentoSoggettoIndirizzoComuneId { get; set; }

        /// <summary>
        /// Provincia
        /// </summary>
        public virtual Provincia StoricoDestinazioneRiferimentoSoggettoIndirizzoProvincia { get; set; }

        /// <summary>
        /// PK di StoricoDestinazioneRiferimentoSoggettoIndirizzoProvincia
        /// </summary>
        public long? StoricoDestinazioneRiferimentoSoggettoIndirizzoProvinciaId { get; set; }

        /// <summary>
        /// Stato
        /// </summary>
        public virtual Stato StoricoDestinazioneRiferimentoSoggettoIndirizzoStato { get; set; }

        /// <summary>
        /// PK di StoricoDestinazioneRiferimentoSoggettoIndirizzoStato
        /// </summary>
        public long? StoricoDestinazioneRiferimentoSoggettoIndirizzoStatoId { get; set; }
        #endregion PkFk

        /// <summary>
        /// Text copies of the destination: names with Soggetto_ hold the subject at that address,
        /// names with SoggettoIndirizzo_ hold the address itself; they do not follow later changes
        /// to DestinazioneRiferimento.
        /// </summary>
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzoSoggetto_Nome { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzoSoggetto_Cognome { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzoSoggetto_RagioneSociale { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzo_Indirizzo { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzo_NumeroCivico { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzo_CAP { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzo_Comune { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzo_Provincia { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzo_Stato { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzoSoggetto_PartitaIva { get; set; }
        public string StoricoDestinazioneRiferimentoSoggettoIndirizzoSoggetto_Telefono { get; set; }
        /// <summary>
        /// As a non-nullable bool this reads false both when unset and when no destination is
        /// linked.
        /// </summary>
        public bool StoricoDestinazioneRiferimento_IsFatturazione { get; set; } 
        #endregion Destinazione Riferimento

        #endregion Properties

    }
}
