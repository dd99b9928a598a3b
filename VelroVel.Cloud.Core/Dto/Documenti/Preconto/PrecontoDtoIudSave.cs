/*
 * Write shape for a Preconto document, derived from BaseEntityDtoIudSave. It carries the header
 * values and nested IudSave collections for detail rows and payments, leaving out the display
 * strings of PrecontoDto. TipoDocumentoCausaleDocumentoId is the only field marked for
 * DataAnnotations validation. Other non-nullable values fall to their type defaults when a caller
 * omits them.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoPagamento;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Documenti.Preconto
{
    public class PrecontoDtoIudSave : BaseEntityDtoIudSave
    {
        /// <summary>
        /// FidelityCodice and Guid are the only plain strings kept from PrecontoDto's non-Storico
        /// display group. Every other reference travels as an Id.
        /// </summary>
        public string FidelityCodice { get; set; }
        public string Guid { get; set; }
        /// <summary>
        /// [Required] is the only validation attribute in the class. On a non-nullable long, an
        /// omitted value arrives as 0.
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
        /// The totals are stored values supplied by the caller, not derived here. Each defaults to
        /// 0 when left out.
        /// </summary>
        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public long? ListinoId { get; set; }
        /// <summary>
        /// ScontoType and the string Sconto travel together, as they do in PrecontoDto.
        /// </summary>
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
        public long? MiniComandaId { get; set; }
        public bool IsAsporto { get; set; }
        public string TagUtm { get; set; }
        public long? FaseDocumentoId { get; set; }
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        public long? MagazzinoSecondarioId { get; set; }
        /// <summary>
        /// These collections carry the IudSave shapes of the child DTOs. Their property names end
        /// in DtoSave even though the element types are IudSave.
        /// </summary>
        public ICollection<PrecontoDettaglioDtoIudSave> PrecontoDettagliDtoSave { get; set; }
        public ICollection<PrecontoPagamentoDtoIudSave> PrecontoPagamentiDtoSave { get; set; }

        /// <summary>
        /// The constructor initialises both child collections to empty HashSets. A header with no
        /// rows or payments therefore sends empty sets, not null.
        /// </summary>
        public PrecontoDtoIudSave()
        {
            this.PrecontoDettagliDtoSave = new HashSet<PrecontoDettaglioDtoIudSave>();
            this.PrecontoPagamentiDtoSave = new HashSet<PrecontoPagamentoDtoIudSave>();
        }
    }
}
