/*
 * Serves as the read-side shape of a non-fiscal receipt header, derived from BaseAziendaEntityDto.
 * Next to the header's own ids, dates, totals and text it carries flattened display fields such as
 * CassaDescrizione or FaseDocumentoCodice, plus child collections of line rows and payment rows.
 * The class only stores values: it neither fills the display fields from the ids nor derives the
 * totals from the lines, so whatever builds it must set them consistently.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscalePagamento;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscaleDettaglio;

namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscale
{
    public class ScontrinoNonFiscaleDto : BaseAziendaEntityDto
    {
        public ScontrinoNonFiscaleDto()
        {
            // Both child collections start as empty HashSets, so a new header can be iterated or
            // added to without a null check. Assigning null to either property later drops that
            // guarantee.
            ScontrinoNonFiscaleDettagliDto = new HashSet<ScontrinoNonFiscaleDettaglioDto>();
            ScontrinoNonFiscalePagamentiDto = new HashSet<ScontrinoNonFiscalePagamentoDto>();
        }

		/// <summary>
		/// From here to FaseDocumentoStatusDocumentoType the properties are display values for ids
		/// declared further down. Each stays null, or at its type default, until set.
		/// </summary>
		public string RecuperoPrezzoListinoTypeDescrizione { get; set; } 
		 
		public string RecuperoPrezzoTypeDescrizione { get; set; } 
		 
		public string TipoDocumentoCausaleDocumentoCausaleDocumentoDescrizione { get; set; } 
		 
		public string TipoDocumentoCausaleDocumentoTipoDocumentoDescrizione { get; set; } 
		 
		public string CassaDescrizione { get; set; } 
		 
		public string PosizioneDescrizione { get; set; } 
		 
		public string PosizionePosizionePadreDescrizione { get; set; } 
		 
		public string AziendaDescrizione { get; set; } 
		 
		public string SezionaleDescrizione { get; set; } 
		 
		public string ValutaDescrizione { get; set; } 
		 
		/// <summary>
		/// This is non-nullable, so it reads 0 when unset, even if ImpostaId is null.
		/// </summary>
		public decimal ImpostaPercentuale { get; set; } 
		 
		public string MagazzinoDescrizione { get; set; } 
		 
		public string PagamentoDescrizione { get; set; } 
		 
		public string UtenteCreazioneSoggettoDescrizione { get; set; } 
		 
		public string FidelityCodice { get; set; } 
		 
		public string SoggettoDescrizione { get; set; } 
		 
		public string FaseDocumentoDescrizione { get; set; } 
		 
		public string FaseDocumentoCodice { get; set; } 
		 
		public StatusDocumentoType FaseDocumentoStatusDocumentoType { get; set; } 
		 
		/// <summary>
		/// The header's own data starts here and matches the scalar properties of the two save
		/// types, which add Guid and put Required on this id.
		/// </summary>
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
		/// The totals are independent decimals that default to 0; none is computed from another or
		/// from the line rows.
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
		/// The discount is kept as text beside ScontoType; nothing here parses it or checks it
		/// against the type.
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
        public ICollection<ScontrinoNonFiscaleDettaglioDto> ScontrinoNonFiscaleDettagliDto { get; set; } 
        
        /// <summary>
        /// ScontrinoNonFiscaleDtoSave has no collection matching this payment collection.
        /// </summary>
        public ICollection<ScontrinoNonFiscalePagamentoDto> ScontrinoNonFiscalePagamentiDto { get; set; } 
        
    }
}
