/*
 * Read-side view of a Preconto document. It flattens the header's own values together with
 * Descrizione and Codice strings from referenced records, and nests its detail rows and payments
 * as child DTO collections. Most references are nullable Ids, but TipoDocumentoCausaleDocumentoId,
 * SezionaleId, ValutaId and ValutaGiornaleId are plain longs and default to 0 when unset.
 * PrecontoDtoIudSave mirrors the writable fields without the display strings.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoPagamento;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Documenti.Preconto
{
    public class PrecontoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// These Descrizione and Codice strings, along with ImpostaPercentuale and
        /// FaseDocumentoStatusDocumentoType, have no matching field in PrecontoDtoIudSave.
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
        public decimal ImpostaPercentuale { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string PagamentoDescrizione { get; set; }
        public string UtenteCreazioneSoggettoDescrizione { get; set; }
        public string FidelityCodice { get; set; }
        public string SoggettoDescrizione { get; set; }
        public string FaseDocumentoDescrizione { get; set; }
        public string FaseDocumentoCodice { get; set; }
        /// <summary>
        /// The enum is not nullable, so when unset it holds the enum's zero value.
        /// </summary>
        public StatusDocumentoType FaseDocumentoStatusDocumentoType { get; set; }
        /// <summary>
        /// Guid is kept as a string rather than System.Guid, so no format is enforced by the type.
        /// </summary>
        public string Guid { get; set; }
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        /// <summary>
        /// DataOraDocumento and NumeroDocumento are non-nullable, so an unset date reads as
        /// DateTime.MinValue and an unset number as 0.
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
        /// The StoricoSoggetto fields store subject data as plain values on the document itself,
        /// next to SoggettoId. They can therefore hold values that differ from the record
        /// SoggettoId points to.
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
        /// All five totals are non-nullable decimals. They default to 0, and nothing in this class
        /// computes them from the detail rows.
        /// </summary>
        public decimal TotaleBaseImponibile { get; set; }
        public decimal TotaleDocumento { get; set; }
        public decimal TotaleImposta { get; set; }
        public decimal TotaleNonImponibile { get; set; }
        public decimal TotaleEsente { get; set; }
        /// <summary>
        /// Both recovery enums are non-nullable, so an unset value takes the enum's zero member.
        /// </summary>
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public long? ListinoId { get; set; }
        /// <summary>
        /// Sconto is a string rather than a number, and it sits next to ScontoType, the enum that
        /// qualifies it.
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
        /// These hold the nested detail and payment DTOs. Their element types match the
        /// PrecontoDettaglio and PrecontoPagamento namespaces.
        /// </summary>
        public ICollection<PrecontoDettaglioDto> PrecontoDettagliDto { get; set; }
        public ICollection<PrecontoPagamentoDto> PrecontoPagamentiDto { get; set; }

        /// <summary>
        /// The constructor starts both collections as empty HashSets, so callers can add to them
        /// without a null check. Duplicate detection follows the element types' own equality.
        /// </summary>
        public PrecontoDto()
        {
            this.PrecontoDettagliDto = new HashSet<PrecontoDettaglioDto>();
            this.PrecontoPagamentiDto = new HashSet<PrecontoPagamentoDto>();
        }
    }
}
