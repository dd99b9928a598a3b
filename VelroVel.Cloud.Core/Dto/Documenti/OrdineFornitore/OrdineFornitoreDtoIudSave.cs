/*
 * Holds the input for saving one OrdineFornitore document: header ids and totals, Storico-prefixed
 * fields for several parties and addresses, an optional OrdineFornitoreTrasportoDtoIudSave and a
 * collection of OrdineFornitoreDettaglioDtoIudSave rows. Apart from two defaults, every member is
 * an auto-property with no validation or computation, so values arrive exactly as the caller set
 * them. Nothing here ties an id to its matching Storico text, or the totals to the rows; whatever
 * code fills or reads the object has to keep them consistent.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitoreDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitoreTrasporto;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitore
{
    public class OrdineFornitoreDtoIudSave : BaseEntityDtoIudSave
    {
        /// <summary>
        /// The initializer runs for every instance built with the parameterless constructor, so an
        /// order starts as Aperto until a caller assigns another state.
        /// </summary>
        public StatoOrdineType StatoOrdineType { get; set; } = StatoOrdineType.Aperto;

        /// <summary>
        /// Creating the HashSet here means a new instance exposes an empty, non-null collection
        /// that rows can be added to directly; the public setter still lets a caller replace it,
        /// null included.
        /// </summary>
        public OrdineFornitoreDtoIudSave()
        {
            OrdiniFornitoriDettagliDtoSave = new HashSet<OrdineFornitoreDettaglioDtoIudSave>();
        }

        /// <summary>
        /// The property is a non-nullable long, so RequiredAttribute, which only rejects null,
        /// never fails here; a value left at 0 still passes validation.
        /// </summary>
        [Required]
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        /// <summary>
        /// As a non-nullable DateTime, an unassigned value reads as DateTime.MinValue rather than
        /// null, unlike DataConsegna and DataSpedizione.
        /// </summary>
        public System.DateTime DataOraDocumento { get; set; }
        public long NumeroDocumento { get; set; }
        public long SezionaleId { get; set; }
        /// <summary>
        /// Nullable ids use null for no reference, while plain longs such as SezionaleId, ValutaId
        /// and ValutaGiornaleId read 0 when never set.
        /// </summary>
        public long? SoggettoId { get; set; }
        public long? SoggettoIndirizzoId { get; set; }
        public long? SoggettoBancaId { get; set; }
        public long ValutaId { get; set; }
        public long ValutaGiornaleId { get; set; }
        public string Referente { get; set; }


        /// <summary>
        /// These strings are independent of SoggettoId; setting the id does not fill them, and a
        /// null or blank value is not checked against it.
        /// </summary>
        public string StoricoSoggetto_Nome { get; set; }
        public string StoricoSoggetto_Cognome { get; set; }
        public string StoricoSoggetto_RagioneSociale { get; set; }
        public string StoricoSoggetto_Indirizzo { get; set; }
        public string StoricoSoggetto_CAP { get; set; }
        public string StoricoSoggetto_Comune { get; set; }
        public string StoricoSoggetto_Provincia { get; set; }
        public string StoricoSoggetto_Stato { get; set; }
        public string StoricoSoggetto_PartitaIva { get; set; }
        public string StoricoSoggetto_CodiceFiscale { get; set; }

        public string StoricoSoggettoBanca_AbiCodice { get; set; }
        public string StoricoSoggettoBanca_AbiDescrizione { get; set; }
        public string StoricoSoggettoBanca_CabCodice { get; set; }
        public string StoricoSoggettoBanca_CabDescrizione { get; set; }
        /// <summary>
        /// Comune, Provincia and Stato appear both as text above and as nullable ids here, with no
        /// link kept between each string and its id.
        /// </summary>
        public long? StoricoSoggettoComuneId { get; set; }
        public long? StoricoSoggettoProvinciaId { get; set; }
        public long? StoricoSoggettoStatoId { get; set; }


        /// <summary>
        /// The five totals default to 0 and are stored as given; none is derived from another or
        /// from the rows, so a caller that changes a row must update them too.
        /// </summary>
        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public long? ListinoId { get; set; }
        public ScontoType ScontoType { get; set; }
        public string Sconto { get; set; }
        public long? ImpostaId { get; set; }
        public long? CassaId { get; set; }
        public long? PosizioneId { get; set; }
        public long? MagazzinoId { get; set; }
        public long? PagamentoId { get; set; }
        public long? FidelityId { get; set; }
        public long? UtenteCreazioneId { get; set; }
        public string Oggetto { get; set; }
        public string Note { get; set; }
        public DateTime? DataConsegna { get; set; }
        public DateTime? DataSpedizione { get; set; }
        /// <summary>
        /// Two distinct row objects with identical values are both kept unless the row type
        /// overrides equality, since HashSet compares with Equals and GetHashCode.
        /// </summary>
        public ICollection<OrdineFornitoreDettaglioDtoIudSave> OrdiniFornitoriDettagliDtoSave { get; set; }

        /// <summary>
        /// This block repeats the party fields under ClienteRiferimentoId and adds NumeroCivico,
        /// which the StoricoSoggetto block lacks.
        /// </summary>
        public long? ClienteRiferimentoId { get; set; }
        public string StoricoClienteRiferimento_Nome { get; set; }
        public string StoricoClienteRiferimento_Cognome { get; set; }
        public string StoricoClienteRiferimento_RagioneSociale { get; set; }
        public string StoricoClienteRiferimento_Indirizzo { get; set; }
        public string StoricoClienteRiferimento_NumeroCivico { get; set; }
        public string StoricoClienteRiferimento_CAP { get; set; }
        public string StoricoClienteRiferimento_Comune { get; set; }
        public long? StoricoClienteRiferimentoComuneId { get; set; }
        public string StoricoClienteRiferimento_Provincia { get; set; }
        public long? StoricoClienteRiferimentoProvinciaId { get; set; }
        public string StoricoClienteRiferimento_Stato { get; set; }
        public long? StoricoClienteRiferimentoStatoId { get; set; }
        public string StoricoClienteRiferimento_PartitaIva { get; set; }
        public string StoricoClienteRiferimento_CodiceFiscale { get; set; }

        public string StoricoClienteRiferimentoBanca_AbiCodice { get; set; }
        public string StoricoClienteRiferimentoBanca_AbiDescrizione { get; set; }
        public string StoricoClienteRiferimentoBanca_CabCodice { get; set; }
        public string StoricoClienteRiferimentoBanca_CabDescrizione { get; set; }

        public long? DestinazioneRiferimentoId { get; set; }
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
        public bool StoricoDestinazioneRiferimento_IsFatturazione { get; set; }
        public long? StoricoDestinazioneRiferimentoSoggettoIndirizzoComuneId { get; set; }
        public long? StoricoDestinazioneRiferimentoSoggettoIndirizzoProvinciaId { get; set; }
        public long? StoricoDestinazioneRiferimentoSoggettoIndirizzoStatoId { get; set; }
        public long? FaseDocumentoId { get; set; }
        /// <summary>
        /// The nested transport object and its id can both be set; no code here requires them to
        /// agree or either to be present.
        /// </summary>
        public OrdineFornitoreTrasportoDtoIudSave OrdineFornitoreTrasportoDtoSave { get; set; }
        public long? OrdineFornitoreTrasportoId { get; set; }

        public string NoteValiditaOfferta { get; set; }
        public string ReferenteClienteRiferimento { get; set; }
        /// <summary>
        /// This address block mirrors the DestinazioneRiferimento one field for field under
        /// DestinazioneId, so a copy by name must keep the two sets apart.
        /// </summary>
        public long? DestinazioneId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Nome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Cognome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_RagioneSociale { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Indirizzo { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_NumeroCivico { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzo_CAP { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoComuneId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Comune { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoProvinciaId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Provincia { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoStatoId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Stato { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_PartitaIva { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Telefono { get; set; }
        public bool StoricoDestinazione_IsFatturazione { get; set; }
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        public long? MagazzinoSecondarioId { get; set; }
    }
}
