/*
 * Read shape of a Sospeso: header ids, dates, subject and bank data as text, totals, pricing and
 * discount settings, and the detail lines in SospesoDettagliDto. Beside the raw enums it carries
 * display text such as RecuperoPrezzoListinoTypeDescrizione and the phase's code, description and
 * status, which the save shapes lack. The constructor starts the line collection as an empty
 * HashSet, so it can be enumerated without a null check unless a caller replaces it.
 */
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Dto.Documenti.SospesoDettaglio;

namespace VelroVel.Cloud.Core.Dto.Documenti.Sospeso
{
    public class SospesoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// An object initializer runs after this constructor, so assigning SospesoDettagliDto there
        /// discards the empty set, and assigning null brings back the null case.
        /// </summary>
        public SospesoDto()
        {
            SospesoDettagliDto = new HashSet<SospesoDettaglioDto>();
        }
        /// <summary>
        /// These descriptions are strings separate from RecuperoPrezzoListinoType and
        /// RecuperoPrezzoType; nothing in the class keeps them in step.
        /// </summary>
        public string RecuperoPrezzoListinoTypeDescrizione { get; set; }
        public string RecuperoPrezzoTypeDescrizione { get; set; }
        public string FaseDocumentoDescrizione { get; set; }
        public string FaseDocumentoCodice { get; set; }
        /// <summary>
        /// Reads 0 when no phase data is filled, for example when FaseDocumentoId is null.
        /// </summary>
        public FwkEnumeratori.StatusDocumentoType FaseDocumentoStatusDocumentoType { get; set; }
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
        /// <summary>
        /// Unlike FatturaDtoSave there is no StoricoSoggetto_NumeroCivico and no StoricoSoggetto*Id
        /// fields, so those values have nowhere to go in this shape.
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
        /// Totals are stored as given and not summed from SospesoDettagliDto.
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

        public ICollection<SospesoDettaglioDto> SospesoDettagliDto { get; set; }

        #endregion

    }
}
