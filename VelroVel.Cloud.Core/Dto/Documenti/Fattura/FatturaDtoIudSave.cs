/*
 * Carries an invoice sent in for saving. It mirrors most stored fields of FatturaDto but leaves
 * out most description and display fields. Its child collections hold save DTOs for lines,
 * payments and public-administration data, and a nested save object holds transport data. It
 * derives from BaseEntityDtoIudSave rather than the base FatturaDto uses. Only
 * TipoDocumentoCausaleDocumentoId carries a validation attribute, Required. As a non-nullable
 * long, that property is 0 rather than null when unassigned.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamento;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaTrasporto;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Documenti.Fattura
{
    public class FatturaDtoIudSave : BaseEntityDtoIudSave
    {
        /// <summary>
        /// Creates the three child collections as empty HashSets, so lines, payments and
        /// public-administration entries can be added straight away. FatturaTrasportoDtoSave is not
        /// created and stays null.
        /// </summary>
        public FatturaDtoIudSave()
        {
            FatturaDettagliDtoSave = new HashSet<FatturaDettaglioDtoIudSave>();
            FatturaPagamentiDtoSave = new HashSet<FatturaPagamentoDtoIudSave>();
            FatturaPubblicaAmministrazioneDtoSave = new HashSet<FatturaPubblicaAmministrazioneDtoIudSave>();
        }

        //***********************************
        //**** Proprietà non persistenti ****
        //***********************************
        // ========================
        // ==== Guid Generati =====
        // ========================
        public string Guid { get; set; }

        public string FidelityCodice { get; set; }

        // ===============
        // ==== Riferimenti =====
        // ===============
        [Required]
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        /// <summary>
        /// When unset this holds DateTime.MinValue, and nothing here checks it.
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
        /// The copied subject details are independent strings. Nothing here fills them from
        /// SoggettoId or SoggettoIndirizzoId.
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
        /// The totals are taken as given: the class does not add them up from
        /// FatturaDettagliDtoSave.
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
        /// The discount stays text next to ScontoType and is not parsed here.
        /// </summary>
        public string Sconto { get; set; }
        public long? ImpostaId { get; set; }
        public long? CassaId { get; set; }
        public long? PosizioneId { get; set; }
        public long? MagazzinoId { get; set; }
        public long? PagamentoId { get; set; }
        public long? FidelityId { get; set; }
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
        public long? FaseDocumentoId { get; set; }
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        /// <summary>
        /// The nested transport save object and its id are set independently, and the object starts
        /// as null.
        /// </summary>
        public FatturaTrasportoDtoIudSave FatturaTrasportoDtoSave { get; set; }
        public long? FatturaTrasportoId { get; set; }
        /// <summary>
        /// Each charge carries only an amount and a tax id here. The tax code and description
        /// strings found on FatturaDto are absent.
        /// </summary>
        public decimal? SpeseIncasso { get; set; }
        public decimal? SpeseBollo { get; set; }
        public decimal? SpeseTrasporto { get; set; }
        public long? ImpostaSpeseIncassoId { get; set; }
        public long? ImpostaSpeseBolloId { get; set; }
        public long? ImpostaSpeseTrasportoId { get; set; }
        public bool IsScadenzeModificate { get; set; }
        public string Iban { get; set; }
        public bool IsSplitPayment { get; set; }
        public decimal TotaleImpostaSplitPayment { get; set; }
        /// <summary>
        /// The status enums come without the description strings that FatturaDto pairs with them.
        /// </summary>
        public FatturaElettronicaEsitoEsportazioneType FatturaElettronicaEsitoEsportazioneType { get; set; }
        public FatturaElettronicaEsitoInvioType FatturaElettronicaEsitoInvioType { get; set; }
        public string FatturaElettronicaEsitoUltimaOperazione { get; set; }
        public DateTime? FatturaElettronicaDataOraUltimaOperazione { get; set; }
        public long? IdSdi { get; set; }

        /// <summary>
        /// These collection names differ from FatturaDto's: they use a DtoSave suffix, and the
        /// public-administration one is singular.
        /// </summary>
        public ICollection<FatturaDettaglioDtoIudSave> FatturaDettagliDtoSave { get; set; }
        public ICollection<FatturaPagamentoDtoIudSave> FatturaPagamentiDtoSave { get; set; }
        public ICollection<FatturaPubblicaAmministrazioneDtoIudSave> FatturaPubblicaAmministrazioneDtoSave { get; set; }
    }
}
