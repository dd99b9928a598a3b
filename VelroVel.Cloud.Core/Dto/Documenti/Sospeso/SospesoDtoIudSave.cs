/*
 * Write shape of a Sospeso header together with its lines, whose collection holds
 * SospesoDettaglioDtoIudSave items under the name SospesoDettagliDtoSave. Its header fields match
 * SospesoDtoSave one for one; only the base type and the line element type differ. The constructor
 * fills the collection with an empty HashSet so lines can be added without a null check.
 */
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using VelroVel.Cloud.Core.Dto.Documenti.SospesoDettaglio;

namespace VelroVel.Cloud.Core.Dto.Documenti.Sospeso
{
    public class SospesoDtoIudSave : BaseEntityDtoIudSave
    {
        /// <summary>
        /// Runs before any object initializer, so setting the collection there replaces this empty
        /// set.
        /// </summary>
        public SospesoDtoIudSave()
        {
            SospesoDettagliDtoSave = new HashSet<SospesoDettaglioDtoIudSave>();
        }
        /// <summary>
        /// Non-nullable ids default to 0 and DataOraDocumento to DateTime.MinValue when unset; only
        /// the long? ids can express absence.
        /// </summary>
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
        /// Totals are plain decimals with no rule tying them to the lines; TotaleDocumento, for
        /// one, is not checked against TotaleBaseImponibile plus TotaleImposta.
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
        /// Sconto is free text paired with ScontoType; its format is not checked here.
        /// </summary>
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
        public long? FaseDocumentoId { get; set; }
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        public long? MagazzinoSecondarioId { get; set; }
        #region ElementiFiglio

        /// <summary>
        /// A HashSet keeps no defined order, so code that needs the lines in sequence cannot rely
        /// on insertion order.
        /// </summary>
        public ICollection<SospesoDettaglioDtoIudSave> SospesoDettagliDtoSave { get; set; }

        #endregion

    }
}
