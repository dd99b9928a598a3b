/*
 * Save shape for a preconto header and its detail rows. Non-nullable ids and totals sit beside
 * nullable optional references. The StoricoSoggetto text fields hold subject, address and bank
 * data next to the matching ids. Pricing and discount settings use enums imported statically from
 * FwkEnumeratori, and the detail rows live in a PrecontoDettaglioDtoSave collection that the
 * constructor creates empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoDettaglio;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.Preconto
{

    public class PrecontoDtoSave: BaseEntityDtoSave
    {
        public PrecontoDtoSave()
        {
            // Starting with an empty set lets a new instance take rows through Add at once, with
            // no null check; a caller that assigns the property can still replace it or set it to
            // null.
            PrecontoDettagliDtoSave = new HashSet<PrecontoDettaglioDtoSave>();
        }

        public string FidelityCodice { get; set; }
        public string Guid { get; set; }
        [Required]
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        /// <summary>
        /// DataOraDocumento, NumeroDocumento, SezionaleId, ValutaId and ValutaGiornaleId are value
        /// types, so a payload that omits them yields DateTime.MinValue or 0, not null.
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
        /// The StoricoSoggetto fields hold the subject's name, address, tax ids and bank codes as
        /// plain text next to the nullable SoggettoId, SoggettoIndirizzoId and SoggettoBancaId, so
        /// the header carries these values as strings alongside the ids.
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
        /// Header totals are non-nullable decimals and default to 0 when not set.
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
        /// The discount is a string paired with ScontoType, the same pairing the detail rows use.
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
        /// PROPRIETà TAG
        public string TagUtm { get; set; }

        public long? FaseDocumentoId { get; set; }

        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }

        public string RiferimentoDocumentoEsterno { get; set; }

        public long? MagazzinoSecondarioId { get; set; }



        #region DOCUMENTI PROPRIETA' SECONDARIE
        public ICollection<PrecontoDettaglioDtoSave> PrecontoDettagliDtoSave { get; set; }
        #endregion


    }
}
