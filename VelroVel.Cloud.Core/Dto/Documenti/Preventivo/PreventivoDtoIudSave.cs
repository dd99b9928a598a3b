/*
 * Write model used to save a Preventivo together with its lines in PreventivoDettagliDtoSave and
 * an optional PreventivoTrasportoDtoSave, both typed as IudSave variants. It repeats the document
 * and Storico* fields of PreventivoDto but drops most display texts, keeping FidelityCodice, and
 * adds IsPopolaDMVenditeConScontriniPerData and Guid. Only TipoDocumentoCausaleDocumentoId carries
 * a Required attribute; no other field has a validation attribute.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using VelroVel.Cloud.Core.Dto.Documenti.PreventivoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.PreventivoTrasporto;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Documenti.Preventivo
{
    public class PreventivoDtoIudSave : BaseEntityDtoIudSave
    {
        /// <summary>
        /// An empty HashSet by default, so a save with no lines needs no null check on the
        /// collection; the public setter can still replace it with null.
        /// </summary>
        public PreventivoDtoIudSave()
        {
            PreventivoDettagliDtoSave = new HashSet<PreventivoDettaglioDtoIudSave>();
        }

        /// <summary>
        /// A plain bool flag, false unless set; this class does not act on it.
        /// </summary>
        public bool IsPopolaDMVenditeConScontriniPerData { get; set; }

        public string FidelityCodice { get; set; }

        /// <summary>
        /// Guid is kept as a string; no format check happens here.
        /// </summary>
        public string Guid { get; set; }

        [Required]
        public long TipoDocumentoCausaleDocumentoId { get; set; }

        /// <summary>
        /// DataOraDocumento is a non-nullable DateTime, so an unset value is DateTime.MinValue, not
        /// null.
        /// </summary>
        public DateTime DataOraDocumento { get; set; }

        /// <summary>
        /// NumeroDocumento and SezionaleId are plain longs defaulting to 0 when not supplied.
        /// </summary>
        public long NumeroDocumento { get; set; }

        public long SezionaleId { get; set; }

        public Nullable<long> SoggettoId { get; set; }

        public Nullable<long> SoggettoIndirizzoId { get; set; }

        public Nullable<long> SoggettoBancaId { get; set; }

        public long ValutaId { get; set; }

        public long ValutaGiornaleId { get; set; }

        public string Referente { get; set; }

        /// <summary>
        /// Storico soggetto fields are plain strings and nullable ids with no length or format
        /// attributes.
        /// </summary>
        public string StoricoSoggetto_Nome { get; set; }

        public string StoricoSoggetto_Cognome { get; set; }

        public string StoricoSoggetto_RagioneSociale { get; set; }

        public string StoricoSoggetto_Indirizzo { get; set; }

        public string StoricoSoggetto_NumeroCivico { get; set; }

        public Nullable<long> StoricoSoggettoComuneId { get; set; }

        public Nullable<long> StoricoSoggettoProvinciaId { get; set; }

        public Nullable<long> StoricoSoggettoStatoId { get; set; }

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
        /// Totals are accepted as sent; nothing in this class recomputes them from
        /// PreventivoDettagliDtoSave.
        /// </summary>
        public decimal TotaleBaseImponibile { get; set; }

        public decimal TotaleDocumento { get; set; }

        public decimal TotaleImposta { get; set; }

        public decimal TotaleNonImponibile { get; set; }

        public decimal TotaleEsente { get; set; }

        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }

        public RecuperoPrezzoType RecuperoPrezzoType { get; set; }

        public Nullable<long> ListinoId { get; set; }

        public ScontoType ScontoType { get; set; }

        /// <summary>
        /// Sconto is free-form text next to ScontoType, unparsed here.
        /// </summary>
        public string Sconto { get; set; }

        public Nullable<long> ImpostaId { get; set; }

        public Nullable<long> CassaId { get; set; }

        public Nullable<long> PosizioneId { get; set; }

        public Nullable<long> MagazzinoId { get; set; }

        public Nullable<long> PagamentoId { get; set; }

        public Nullable<long> FidelityId { get; set; }

        public Nullable<long> UtenteCreazioneId { get; set; }

        public string Oggetto { get; set; }

        public string Note { get; set; }

        public Nullable<long> FattorinoId { get; set; }

        public Nullable<DateTime> DataRichiestaCliente { get; set; }

        public Nullable<DateTime> DataRispostaCliente { get; set; }

        public Nullable<DateTime> DataCreazStampa { get; set; }

        public Nullable<DateTime> DataModStampa { get; set; }

        public Nullable<DateTime> DataCreazMail { get; set; }

        public Nullable<DateTime> DataModMail { get; set; }

        public string NoteValiditaOfferta { get; set; }

        /// <summary>
        /// The nested PreventivoTrasportoDtoSave and PreventivoTrasportoId coexist; neither is
        /// required, and nothing here checks that they agree.
        /// </summary>
        public PreventivoTrasportoDtoIudSave PreventivoTrasportoDtoSave { get; set; }

        public Nullable<long> PreventivoTrasportoId { get; set; }

        public Nullable<long> DestinazioneId { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Nome { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Cognome { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_RagioneSociale { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzo_Indirizzo { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzo_NumeroCivico { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzo_CAP { get; set; }

        public Nullable<long> StoricoDestinazioneSoggettoIndirizzoComuneId { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzo_Comune { get; set; }

        public Nullable<long> StoricoDestinazioneSoggettoIndirizzoProvinciaId { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzo_Provincia { get; set; }

        public Nullable<long> StoricoDestinazioneSoggettoIndirizzoStatoId { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzo_Stato { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_PartitaIva { get; set; }

        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Telefono { get; set; }

        public bool StoricoDestinazione_IsFatturazione { get; set; }

        /// <summary>
        /// FaseDocumentoId is nullable, so a Preventivo can be saved with no fase.
        /// </summary>
        public Nullable<long> FaseDocumentoId { get; set; }

        public Nullable<DateTime> DataConsegna { get; set; }

        public Nullable<DateTime> DataRiferimentoDocumentoEsterno { get; set; }

        public string RiferimentoDocumentoEsterno { get; set; }

        public Nullable<long> MagazzinoSecondarioId { get; set; }

        /// <summary>
        /// Lines use PreventivoDettaglioDtoIudSave, whereas PreventivoDto exposes its lines as
        /// PreventivoDettaglioDto.
        /// </summary>
        public ICollection<PreventivoDettaglioDtoIudSave> PreventivoDettagliDtoSave { get; set; }
    }
}
