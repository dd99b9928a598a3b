/*
 * Holds the full read-side shape of one stock movement document: the stored header values, display
 * text taken from related records, a nested transport block and a set of detail rows. The class
 * has no behaviour beyond its constructor. The constructor starts the detail set empty, so callers
 * can add rows straight away, while the transport object is not created and stays null until
 * assigned. Many fields pair an Id with one or more text fields for the same related record.
 * Nothing here keeps the two in step, so whoever fills the object decides whether they agree.
 */
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoTrasporto;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzino
{
    public class MovimentoMagazzinoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Chains to the base parameterless constructor first, so base initialisation has already
        /// run when the detail collection is created.
        /// </summary>
        public MovimentoMagazzinoDto()
            : base()
        {
            // Because of the empty HashSet, enumerating MovimentoMagazzinoDettagliDto on a fresh
            // instance yields zero rows instead of throwing, though a caller that later assigns
            // null undoes this. A HashSet keeps one copy if the same row instance is added twice
            // and does not promise any enumeration order.
            MovimentoMagazzinoDettagliDto = new HashSet<MovimentoMagazzinoDettaglioDto>();
        }

        #region ================================================================= PROPERTIES

        /// <summary>
        /// The text fields from here down to ValutaSimbolo have no counterpart in
        /// MovimentoMagazzinoDtoIudSave, so values placed only in them are not carried by the save
        /// shape.
        /// </summary>
        public string RecuperoPrezzoListinoTypeDescrizione { get; set; }
        public string RecuperoPrezzoTypeDescrizione { get; set; }
        public string TipoDocumentoCausaleDocumentoCausaleDocumentoDescrizione { get; set; }
        /// <summary>
        /// Nullable, unlike TipoDocumentoCausaleDocumentoId further down, which is a plain long;
        /// when unset, this one reads null while that one reads 0.
        /// </summary>
        public long? TipoDocumentoCausaleDocumentoCausaleDocumentoId { get; set; }
        public string TipoDocumentoCausaleDocumentoTipoDocumentoDescrizione { get; set; }
        public string SezionaleDescrizione { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string AziendaDescrizione { get; set; }
        public string CassaDescrizione { get; set; }
        public string PagamentoDescrizione { get; set; }
        public string UtenteCreazioneSoggettoDescrizione { get; set; }
        public string SoggettoDescrizione { get; set; }
        public string ValutaDescrizione { get; set; }
        public string ValutaCodice { get; set; }
        public string ValutaSimbolo { get; set; }

        public string MagazzinoSecondarioDescrizione { get; set; }
        public string ListinoDescrizione { get; set; }
        public string ScontoTypeDescrizione { get; set; }
        /// <summary>
        /// The three flags are independent bools, so a subject can be marked as more than one kind
        /// at once. All of them read false when not filled.
        /// </summary>
        public bool SoggettoIsCliente { get; set; }
        public bool SoggettoIsFornitore { get; set; }
        public bool SoggettoIsContatto { get; set; }
        public string FidelityCodice { get; set; }


        public string FaseDocumentoDescrizione { get; set; }
        public string FaseDocumentoCodice { get; set; }
        /// <summary>
        /// A non-nullable enum, so an instance that never has it set carries the enum's zero value
        /// rather than an empty state.
        /// </summary>
        public StatusDocumentoType FaseDocumentoStatusDocumentoType { get; set; }
        /// <summary>
        /// Guid is a string here, not System.Guid. The header save shape declares no Guid property,
        /// so this value has no place in MovimentoMagazzinoDtoIudSave.
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// From here to the end of the region the properties mirror MovimentoMagazzinoDtoIudSave
        /// one for one by name and type. The exceptions are the nested transport object and the
        /// detail collection, which use the read types. A property added or retyped on one side
        /// needs the same change on the other for the two shapes to stay matched.
        /// </summary>
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        public DateTime DataOraDocumento { get; set; }
        public long NumeroDocumento { get; set; }
        public long SezionaleId { get; set; }
        /// <summary>
        /// Nullable keys such as SoggettoId read null when absent, while plain long keys such as
        /// SezionaleId and ValutaId read 0, so code must test the two kinds differently.
        /// </summary>
        public long? SoggettoId { get; set; }
        public long? SoggettoIndirizzoId { get; set; }
        public long? SoggettoBancaId { get; set; }
        public long ValutaId { get; set; }
        public long ValutaGiornaleId { get; set; }
        public string Referente { get; set; }


        /// <summary>
        /// The StoricoSoggetto text fields sit beside the Comune, Provincia and Stato Ids but are
        /// separate values, so changing an Id does not alter the matching text here.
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
        /// Totals are plain decimals that default to 0. The class neither computes them nor checks
        /// them against the detail rows, so a document with rows but unset totals reports 0.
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
        /// ScontoType is an enum while Sconto is a string, so the discount value itself is held as
        /// text and nothing in this class parses it.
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
        /// <summary>
        /// The nested transport object and MovimentoMagazzinoTrasportoId are separate properties
        /// and the constructor sets neither, so a fresh instance has both a null object and a null
        /// Id.
        /// </summary>
        public MovimentoMagazzinoTrasportoDto MovimentoMagazzinoTrasportoDto { get; set; }
        public long? MovimentoMagazzinoTrasportoId { get; set; }
        public long? MagazzinoSecondarioId { get; set; }
        public DateTime? DataRiferimentoDdt { get; set; }
        public string RiferimentoDdt { get; set; }
        public DateTime? DataRiferimentoFattura { get; set; }
        public string RiferimentoFattura { get; set; }
        public long? MovimentoMagazzinoCollegatoId { get; set; }
        public long? DestinazioneId { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Nome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Cognome { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_RagioneSociale { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Indirizzo { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_NumeroCivico { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_CAP { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Comune { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Provincia { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzo_Stato { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_PartitaIva { get; set; }
        public string StoricoDestinazioneSoggettoIndirizzoSoggetto_Telefono { get; set; }
        /// <summary>
        /// A plain bool among otherwise nullable destination fields, so it reads false when no
        /// destination data is set.
        /// </summary>
        public bool StoricoDestinazione_IsFatturazione { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoComuneId { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoProvinciaId { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoStatoId { get; set; }
        public long? FaseDocumentoId { get; set; }
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        /// <summary>
        /// Read-side detail rows; on a fresh instance this is the empty set created in the
        /// constructor.
        /// </summary>
        public ICollection<MovimentoMagazzinoDettaglioDto> MovimentoMagazzinoDettagliDto { get; set; }
        #endregion
    }
}
