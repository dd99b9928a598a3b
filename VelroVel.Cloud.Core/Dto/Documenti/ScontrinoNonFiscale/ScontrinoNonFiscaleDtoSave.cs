/*
 * Serves as the input shape for saving a non-fiscal receipt header with its line rows, derived
 * from BaseEntityDtoSave. Its scalar properties are the same as in ScontrinoNonFiscaleDtoIudSave,
 * but it has no payment collection and its lines are ScontrinoNonFiscaleDettaglioDtoSave. The
 * class holds values only, so totals, text fields and ids pass through unchanged.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscaleDettaglio;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscale
{
    public class ScontrinoNonFiscaleDtoSave : BaseEntityDtoSave
    {
        public ScontrinoNonFiscaleDtoSave()
        {
            // Only the line collection is created, as an empty HashSet, because this type has no
            // payment collection to initialise.
            ScontrinoNonFiscaleDettagliDtoSave = new HashSet<ScontrinoNonFiscaleDettaglioDtoSave>();
        }
		
		public string FidelityCodice { get; set; }  
		public string Guid { get; set; }  
        /// <summary>
        /// Because a long is never null, Required always sees a value here, so an unset id arrives
        /// as 0 and passes the attribute.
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
		/// <summary>
		/// The StoricoSoggetto fields are free text set separately from SoggettoId; changing the id
		/// does not update them.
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
		/// The totals default to 0 and are not derived from the lines or from each other.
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
		/// <summary>
		/// The discount stays text, with no parsing and no check against ScontoType in this class.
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
		public long? FattorinoId { get; set; }  
		public long? MiniComandaId { get; set; }  
		public bool IsAsporto { get; set; }  
		public string TagUtm { get; set; }  
		public long? FaseDocumentoId { get; set; }  
		public DateTime? DataRiferimentoDocumentoEsterno { get; set; }  
		public string RiferimentoDocumentoEsterno { get; set; }  
        public long? MagazzinoSecondarioId { get; set; }

        //GESTIONE TABELLE FIGLIE
        public ICollection<ScontrinoNonFiscaleDettaglioDtoSave> ScontrinoNonFiscaleDettagliDtoSave { get; set; } 
    }
}
