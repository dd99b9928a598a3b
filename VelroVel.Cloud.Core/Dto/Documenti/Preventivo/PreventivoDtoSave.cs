/*
 * Holds the input for saving one Preventivo document, with header, party, address and total fields
 * shaped like those of OrdineFornitoreDtoIudSave, plus the DataRichiesta/DataRisposta and
 * Stampa/Mail date fields and a PreventivoDettaglioDtoSave row collection. The constructor only
 * creates that collection empty; every other member is an auto-property, so nothing here computes
 * totals or checks an id against its Storico text. Transport is referenced only by
 * PreventivoTrasportoId, with no nested object.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Dto.Documenti.PreventivoDettaglio;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Documenti.Preventivo
{
    /// <summary>
    /// It derives from BaseEntityDtoSave, not the BaseEntityDtoIudSave used by
    /// OrdineFornitoreDtoIudSave, so the two header DTOs sit in different base hierarchies.
    /// </summary>
    public class PreventivoDtoSave : BaseEntityDtoSave
    {
        /// <summary>
        /// The same flag is declared on both row DTOs; setting it here does not copy it to the rows
        /// in PreventivoDettagliDtoSave.
        /// </summary>
        public bool IsPopolaDMVenditeConScontriniPerData { get; set; }
        public string FidelityCodice { get; set; }
        /// <summary>
        /// Held as a string, so no GUID format is enforced and null or empty is accepted.
        /// </summary>
        public string Guid { get; set; }


        public PreventivoDtoSave()
        {
            // A new instance starts with an empty, non-null row set; the public setter can still
            // replace it.
            PreventivoDettagliDtoSave = new HashSet<PreventivoDettaglioDtoSave>();
        }

        /// <summary>
        /// On a non-nullable long, RequiredAttribute never fails, so a value left at 0 passes
        /// validation.
        /// </summary>
        [Required]
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        public DateTime DataOraDocumento { get; set; }
        public long NumeroDocumento { get; set; }
        public long SezionaleId { get; set; }
        public long? SoggettoId { get; set; }
        public long? SoggettoIndirizzoId { get; set; }
        public long? SoggettoBancaId { get; set; }
        public long ValutaId { get; set; }
        public long ValutaGiornaleId { get; set; }
        public string Referente { get; set; }


        public string StoricoSoggetto_Nome { get; set; }
        public string StoricoSoggetto_Cognome { get; set; }
        public string StoricoSoggetto_RagioneSociale { get; set; }

        public string StoricoSoggetto_Indirizzo { get; set; }
        /// <summary>
        /// Unlike the StoricoSoggetto block in OrdineFornitoreDtoIudSave, this one includes
        /// NumeroCivico.
        /// </summary>
        public string StoricoSoggetto_NumeroCivico { get; set; }

        public long? StoricoSoggettoComuneId { get; set; }
        public long? StoricoSoggettoProvinciaId { get; set; }
        public long? StoricoSoggettoStatoId { get; set; }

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
        /// The totals default to 0 and are stored as given, not derived from the rows.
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
        public long? FattorinoId { get; set; }
        /// <summary>
        /// These dates are nullable, with null meaning not set, and no order between them is
        /// enforced here.
        /// </summary>
        public DateTime? DataRichiestaCliente { get; set; }
        public DateTime? DataRispostaCliente { get; set; }
        public DateTime? DataCreazStampa { get; set; }
        public DateTime? DataModStampa { get; set; }
        public DateTime? DataCreazMail { get; set; }
        public DateTime? DataModMail { get; set; }
        public string NoteValiditaOfferta { get; set; }

        public long? PreventivoTrasportoId { get; set; }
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
        /// <summary>
        /// A plain bool, so an unset value reads as false.
        /// </summary>
        public bool StoricoDestinazione_IsFatturazione { get; set; }
        public long? FaseDocumentoId { get; set; }
        /// <summary>
        /// The element type carries StatoAccettazioneRigaPreventivoType, which
        /// PreventivoDettaglioDtoIudSave lacks.
        /// </summary>
        public ICollection<PreventivoDettaglioDtoSave> PreventivoDettagliDtoSave { get; set; }
        public DateTime? DataConsegna { get; set; }
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        public long? MagazzinoSecondarioId { get; set; }
    }
}
