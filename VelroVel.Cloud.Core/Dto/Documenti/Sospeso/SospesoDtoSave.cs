/*
 * Write shape of a Sospeso header with its SospesoDettaglioDtoSave lines, field for field the same
 * as SospesoDtoIudSave but built on BaseEntityDtoSave. Each property is a plain value with no
 * validation attribute, so a default instance has 0 ids, DateTime.MinValue as date, 0 totals and
 * null strings. The constructor sets the lines to an empty HashSet.
 */
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Dto.Documenti.SospesoDettaglio;

namespace VelroVel.Cloud.Core.Dto.Documenti.Sospeso
{
    public class SospesoDtoSave: BaseEntityDtoSave
    {
        /// <summary>
        /// Keeps SospesoDettagliDtoSave non-null for a new instance; a later assignment can still
        /// set it to null.
        /// </summary>
        public SospesoDtoSave()
        {
            SospesoDettagliDtoSave = new HashSet<SospesoDettaglioDtoSave>();
        }
        /// <summary>
        /// No DataAnnotations attribute here, unlike the same field in FatturaDtoSave.
        /// </summary>
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        public DateTime DataOraDocumento { get; set; }
        public long NumeroDocumento { get; set; }
        public long SezionaleId { get; set; }
        /// <summary>
        /// Nullable ids express absence as null; ValutaId and ValutaGiornaleId below are
        /// non-nullable and read 0 when unset.
        /// </summary>
        public long? SoggettoId { get; set; }
        public long? SoggettoIndirizzoId { get; set; }
        public long? SoggettoBancaId { get; set; }
        public long ValutaId { get; set; }
        public long ValutaGiornaleId { get; set; }
        public string Referente { get; set; }
        /// <summary>
        /// Subject and bank text is held apart from SoggettoId and SoggettoBancaId, so both can be
        /// set independently.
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
        /// Totals travel as given; nothing here checks them against the lines.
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
        /// Duplicate detection in the HashSet depends on the element type's equality, and its
        /// enumeration order is not defined.
        /// </summary>
        public ICollection<SospesoDettaglioDtoSave> SospesoDettagliDtoSave { get; set; }

        #endregion

    }
}
