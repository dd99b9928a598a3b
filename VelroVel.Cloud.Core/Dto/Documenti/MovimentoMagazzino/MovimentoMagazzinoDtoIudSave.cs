/*
 * Carries the header values of one stock movement document in the shape used for saving, together
 * with a nested transport block and a set of detail rows in their own save shapes. It holds only
 * stored values: the display descriptions and codes of MovimentoMagazzinoDto are absent, and so is
 * its header Guid. The constructor starts the detail set empty, while the transport object stays
 * null until a caller assigns it. The property list matches the stored part of
 * MovimentoMagazzinoDto by name and type, so the two classes need changing together.
 */
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoDettaglio;
using Hangfire;
using System.Data.Entity;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoTrasporto;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzino
{
    /// <summary>
    /// Derives from BaseEntityDtoIudSave, a different base from the read shape's
    /// BaseAziendaEntityDto, so the inherited members of the two classes need not match.
    /// </summary>
    public class MovimentoMagazzinoDtoIudSave : BaseEntityDtoIudSave
    {
        public MovimentoMagazzinoDtoIudSave()
            : base()
        {
            // The empty HashSet lets callers add rows at once and lets a header with no rows
            // enumerate as zero items; assigning null later removes that guarantee.
            MovimentoMagazzinoDettagliDtoSave = new HashSet<MovimentoMagazzinoDettaglioDtoIudSave>();
        }

        #region ================================================================= PROPERTIES

        /// <summary>
        /// Non-nullable keys such as this one default to 0 when a caller leaves them out, and the
        /// class cannot tell that apart from an explicit 0.
        /// </summary>
        public long TipoDocumentoCausaleDocumentoId { get; set; }
        public DateTime DataOraDocumento { get; set; }
        public long NumeroDocumento { get; set; }
        public long SezionaleId { get; set; }
        /// <summary>
        /// Nullable keys separate an unset value (null) from a real one, unlike the plain long keys
        /// above.
        /// </summary>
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
        /// Totals are stored as given. Nothing here sums the detail rows, so the caller must fill
        /// them consistently.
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
        /// Sconto is text alongside the ScontoType enum; the class does no parsing or validation of
        /// it.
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
        /// <summary>
        /// Typed as MovimentoMagazzinoTrasportoDtoIudSave, not MovimentoMagazzinoTrasportoDtoSave,
        /// and kept apart from MovimentoMagazzinoTrasportoId below. The constructor sets neither,
        /// so both start null.
        /// </summary>
        public MovimentoMagazzinoTrasportoDtoIudSave MovimentoMagazzinoTrasportoDtoSave { get; set; }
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
        /// The only non-nullable field in the destination group, so it reads false when no
        /// destination data is supplied.
        /// </summary>
        public bool StoricoDestinazione_IsFatturazione { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoComuneId { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoProvinciaId { get; set; }
        public long? StoricoDestinazioneSoggettoIndirizzoStatoId { get; set; }
        public long? FaseDocumentoId { get; set; }
        public DateTime? DataRiferimentoDocumentoEsterno { get; set; }
        public string RiferimentoDocumentoEsterno { get; set; }
        /// <summary>
        /// Save-shape rows for this header. Each row also carries its own MovimentoMagazzinoId, and
        /// nothing in these classes checks that it matches the header.
        /// </summary>
        public ICollection<MovimentoMagazzinoDettaglioDtoIudSave> MovimentoMagazzinoDettagliDtoSave { get; set; }
        #endregion
    }
}
