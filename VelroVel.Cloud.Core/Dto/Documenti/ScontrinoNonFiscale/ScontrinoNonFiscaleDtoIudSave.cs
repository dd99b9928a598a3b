/*
 * Serves as the input shape for saving a non-fiscal receipt header together with its line rows and
 * payment rows, derived from BaseEntityDtoIudSave. Its scalar properties match
 * ScontrinoNonFiscaleDtoSave one for one. It differs in carrying a payment collection and in using
 * the IudSave row types. The only data annotation in this class is on
 * TipoDocumentoCausaleDocumentoId, and every other field is passed through as given.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscaleDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscalePagamento;


namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscale
{
    public class ScontrinoNonFiscaleDtoIudSave : BaseEntityDtoIudSave
    {
        public ScontrinoNonFiscaleDtoIudSave()
        {
            // Both child collections start empty rather than null, so a header sent without rows
            // is seen as having none.
            ScontrinoNonFiscaleDettagliDtoSave = new HashSet<ScontrinoNonFiscaleDettaglioDtoIudSave>();
            ScontrinoNonFiscalePagamentiDtoSave = new HashSet<ScontrinoNonFiscalePagamentoDtoIudSave>();

        }
		
		public string FidelityCodice { get; set; }  
		/// <summary>
		/// Guid is a plain string, and this class does not check its format.
		/// </summary>
		public string Guid { get; set; }  
        /// <summary>
        /// On a non-nullable long this attribute always finds a value, so an id that was never set
        /// reads 0 and still satisfies it.
        /// </summary>
        [Required]
        public long TipoDocumentoCausaleDocumentoId { get; set; }  
		public System.DateTime DataOraDocumento { get; set; }  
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
		/// The header totals are taken as supplied; nothing here sums them from the rows in
		/// ScontrinoNonFiscaleDettagliDtoSave.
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
		public long? MiniComandaId { get; set; }  
		public bool IsAsporto { get; set; }  
		public string TagUtm { get; set; }  
		public long? FaseDocumentoId { get; set; }  
		public DateTime? DataRiferimentoDocumentoEsterno { get; set; }  
		public string RiferimentoDocumentoEsterno { get; set; }  
        public long? MagazzinoSecondarioId { get; set; }

        //GESTIONE TABELLE FIGLIE
        public ICollection<ScontrinoNonFiscaleDettaglioDtoIudSave> ScontrinoNonFiscaleDettagliDtoSave { get; set; } 
        /// <summary>
        /// Each payment row also carries its own ScontrinoNonFiscaleId, and nothing in this class
        /// keeps that id in step with the header.
        /// </summary>
        public ICollection<ScontrinoNonFiscalePagamentoDtoIudSave> ScontrinoNonFiscalePagamentiDtoSave { get; set; } 
    }
}
