/*
 * Holds a whole invoice for saving as one object: header ids and dates, subject and bank data as
 * plain text, document totals, pricing and discount settings, fees with their own tax ids,
 * electronic-invoice status fields, and the detail lines in FatturaDettagliDtoSave. The
 * constructor fills that collection with an empty set, so a new instance can take lines at once;
 * assigning the property can still leave it null. No member computes anything: totals and line
 * values travel exactly as the caller set them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaDettaglio;

namespace VelroVel.Cloud.Core.Dto.Documenti.Fattura
{
    public class FatturaDtoSave : BaseEntityDtoSave
    {
        public string FidelityCodice { get; set; }
        /// <summary>
        /// Runs before any object initializer, so an initializer that sets FatturaDettagliDtoSave
        /// replaces this empty set rather than adding to it.
        /// </summary>
        public FatturaDtoSave()
        {
            FatturaDettagliDtoSave = new HashSet<FatturaDettaglioDtoSave>();
        }
        public string Guid { get; set; }
        /// <summary>
        /// [Required] on a non-nullable long always finds a value, so an unset
        /// TipoDocumentoCausaleDocumentoId of 0 still passes DataAnnotations validation.
        /// </summary>
        [Required]
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DataOraDocumento { get; set; }
        public long NumeroDocumento { get; set; }
        public long SezionaleId { get; set; }
        public long? SoggettoId { get; set; }
        public long? SoggettoIndirizzoId { get; set; }
        public long? SoggettoBancaId { get; set; }
        public long ValutaId { get; set; }
        public long ValutaGiornaleId { get; set; }
        public string Referente { get; set; }
        /// <summary>
        /// The StoricoSoggetto_ and StoricoSoggettoBanca_ strings are separate from SoggettoId and
        /// SoggettoBancaId; nothing here fills them from those ids, so the text and the ids can
        /// differ.
        /// </summary>
        public string StoricoSoggetto_Nome { get; set; }
        public string StoricoSoggetto_Cognome { get; set; }
        public string StoricoSoggetto_RagioneSociale { get; set; }
        public string StoricoSoggetto_Indirizzo { get; set; }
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
        /// Totals are plain decimals with no link to FatturaDettagliDtoSave; adding two lines
        /// leaves TotaleDocumento at whatever it held, 0 on a new instance.
        /// </summary>
        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }
        public FwkEnumeratori.RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public FwkEnumeratori.RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public long? ListinoId { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        /// <summary>
        /// Sconto is text read together with ScontoType; the DTO neither parses nor checks it.
        /// </summary>
        public string Sconto { get; set; }
        public long? ImpostaId { get; set; }
        public long? CassaId { get; set; }
        public long? PosizioneId { get; set; }
        public long? MagazzinoId { get; set; }
        public long? PagamentoId { get; set; }

        public long? FidelityId { get; set; }
        /// <summary>
        /// Each IsAttivaRitenuta flag is independent of its nullable rate, so a flag can be true
        /// while Ritenuta1 or Ritenuta2 is null.
        /// </summary>
        public bool IsAttivaRitenuta1 { get; set; }
        public bool IsAttivaRitenuta2 { get; set; }
        public decimal? Ritenuta1 { get; set; }
        public decimal? Ritenuta2 { get; set; }
        public long? SoggettoIndirizzoDestinatarioId { get; set; }
        public long? SoggettoIndirizzoSpedizioneDocumentoId { get; set; }
        public long? DichiarazioneIntentoId { get; set; }
        public long? UtenteCreazioneId { get; set; }
        public string Oggetto { get; set; }
        public string Note { get; set; }
        public long? FattorinoId { get; set; }
        public long? MiniComandaId { get; set; }
        public bool IsAsporto { get; set; }
        public long? MovimentoMagazzinoId { get; set; }
        public long? MagazzinoSecondarioId { get; set; }
        public string TagUtm { get; set; }
        public long? FaseDocumentoId { get; set; }
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        /// <summary>
        /// Each nullable fee pairs with its own ImpostaSpese*Id below; a null fee and a fee of 0
        /// are distinct states.
        /// </summary>
        public decimal? SpeseIncasso { get; set; }
        public decimal? SpeseBollo { get; set; }
        public decimal? SpeseTrasporto { get; set; }
        public long? ImpostaSpeseIncassoId { get; set; }
        public long? ImpostaSpeseBolloId { get; set; }
        public long? ImpostaSpeseTrasportoId { get; set; }
        public long? FatturaTrasportoId { get; set; }
        public bool IsScadenzeModificate { get; set; }
        /// <summary>
        /// Both enums hold the numeric value 0 when unset, whether or not 0 names a member.
        /// </summary>
        public FwkEnumeratori.FatturaElettronicaEsitoEsportazioneType FatturaElettronicaEsitoEsportazioneType { get; set; }
        public FwkEnumeratori.FatturaElettronicaEsitoInvioType FatturaElettronicaEsitoInvioType { get; set; }
        public string FatturaElettronicaEsitoUltimaOperazione { get; set; }
        public DateTime? FatturaElettronicaDataOraUltimaOperazione { get; set; }
        public string Iban { get; set; }
        /// <summary>
        /// TotaleImpostaSplitPayment is non-nullable, so it reads 0 when nothing sets it, whatever
        /// IsSplitPayment says.
        /// </summary>
        public bool IsSplitPayment { get; set; }
        public decimal TotaleImpostaSplitPayment { get; set; }
        public long? IdSdi { get; set; }

        #region ElementiFiglio
        public ICollection<FatturaDettaglioDtoSave> FatturaDettagliDtoSave { get; set; }
        #endregion
    }
}
