/*
 * Read and save DTOs for a fidelity transaction. The read DTO starts with descriptive values drawn
 * from related records. These cover the transaction type, prize article, card and its type, parent
 * card and that card's type, and the initiative with its campaign and montante type. They also
 * cover the rule, the entity, the document and two currencies. Below the "Campi effettivi di base"
 * marker sit the transaction's own columns. FidelityTransazioneDtoSave repeats those columns,
 * taking Codice and Descrizione from its base class instead of declaring them. Adding a column
 * means updating both classes.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityTransazione
{
    public class FidelityTransazioneDto : BaseAziendaEntityDto
    {
        public string FidelityTipoTransazioneCodice { get; set; }

        public string FidelityTipoTransazioneDescrizione { get; set; }

        /// <summary>
        /// Non-nullable decimal, so it shows as 0 when the type's coefficient is not filled in.
        /// </summary>
        public decimal FidelityTipoTransazioneCoefficienteMoltiplicativo { get; set; }

        public string ArticoloPremioDescrizione { get; set; }

        public string FidelityCodice { get; set; }

        public string FidelityDescrizione { get; set; }

        public System.Int64? FidelityFidelityTipoId { get; set; }

        public System.Int64? FidelitySoggettoId { get; set; }

        public System.DateTime? FidelityDataAttivazione { get; set; }

        public System.DateTime? FidelityDataDisattivazione { get; set; }

        /// <summary>
        /// The card's flags and enums in this block are non-nullable, so missing values read as
        /// false or the enum's zero value rather than null.
        /// </summary>
        public bool FidelityIsAttiva { get; set; }

        public System.Int64? FidelityFidelityPadreId { get; set; }

        public string FidelityFidelityTipoCodice { get; set; }

        public string FidelityFidelityTipoDescrizione { get; set; }

        public FwkEnumeratori.FidelityTipoValiditaType FidelityFidelityTipoFidelityTipoValiditaType { get; set; }

        public string FidelityFidelityTipoFidelityTipoValiditaTypeDescrizione { get; set; }

        public int? FidelityFidelityTipoGiorniValidita { get; set; }

        public System.DateTime? FidelityFidelityTipoDataValiditaDa { get; set; }

        public System.DateTime? FidelityFidelityTipoDataValiditaA { get; set; }

        public bool FidelityFidelityTipoIsPredefinito { get; set; }

        public string FidelitySoggettoDescrizione { get; set; }

        /// <summary>
        /// Values for the card's parent, reached through FidelityFidelityPadreId;
        /// FidelityFidelityPadreFidelityPadreId is the only value reaching one level higher.
        /// </summary>
        public string FidelityFidelityPadreCodice { get; set; }

        public string FidelityFidelityPadreDescrizione { get; set; }

        public System.Int64? FidelityFidelityPadreFidelityTipoId { get; set; }

        public System.Int64? FidelityFidelityPadreSoggettoId { get; set; }

        public System.DateTime? FidelityFidelityPadreDataAttivazione { get; set; }

        public System.DateTime? FidelityFidelityPadreDataDisattivazione { get; set; }

        /// <summary>
        /// Non-nullable, as are the parent type's enum and IsPredefinito flag, so when there is no
        /// parent card they read as false or zero; check FidelityFidelityPadreId before relying on
        /// them.
        /// </summary>
        public bool FidelityFidelityPadreIsAttiva { get; set; }

        public System.Int64? FidelityFidelityPadreFidelityPadreId { get; set; }

        public string FidelityFidelityPadreFidelityTipoCodice { get; set; }

        public string FidelityFidelityPadreFidelityTipoDescrizione { get; set; }

        public FwkEnumeratori.FidelityTipoValiditaType FidelityFidelityPadreFidelityTipoFidelityTipoValiditaType { get; set; }

        public string FidelityFidelityPadreFidelityTipoFidelityTipoValiditaTypeDescrizione { get; set; }

        public int? FidelityFidelityPadreFidelityTipoGiorniValidita { get; set; }

        public System.DateTime? FidelityFidelityPadreFidelityTipoDataValiditaDa { get; set; }

        public System.DateTime? FidelityFidelityPadreFidelityTipoDataValiditaA { get; set; }

        public bool FidelityFidelityPadreFidelityTipoIsPredefinito { get; set; }

        public string FidelityFidelityPadreSoggettoDescrizione { get; set; }

        public string FidelityIniziativaCodice { get; set; }

        public string FidelityIniziativaDescrizione { get; set; }

        public System.Int64? FidelityIniziativaFidelityCampagnaId { get; set; }

        public System.DateTime? FidelityIniziativaDataValiditaDa { get; set; }

        public System.DateTime? FidelityIniziativaDataValiditaA { get; set; }

        public System.DateTime? FidelityIniziativaDataValiditaMontanteDa { get; set; }

        public System.DateTime? FidelityIniziativaDataValiditaMontanteA { get; set; }

        /// <summary>
        /// A plain Int64 between nullable neighbours, so an unset value reads as 0.
        /// </summary>
        public System.Int64 FidelityIniziativaFidelityTipoMontanteId { get; set; }

        public string FidelityIniziativaFidelityCampagnaCodice { get; set; }

        public string FidelityIniziativaFidelityCampagnaDescrizione { get; set; }

        public string FidelityIniziativaFidelityTipoMontanteCodice { get; set; }

        public string FidelityIniziativaFidelityTipoMontanteDescrizione { get; set; }

        public FwkEnumeratori.FidelityTipoMontanteModalitaType FidelityIniziativaFidelityTipoMontanteFidelityTipoMontanteModalitaType { get; set; }

        public string FidelityIniziativaFidelityTipoMontanteFidelityTipoMontanteModalitaTypeDescrizione { get; set; }

        public string FidelityRegolaCodice { get; set; }

        public string FidelityRegolaDescrizione { get; set; }

        public FwkEnumeratori.FidelityTipoRegolaType FidelityRegolaFidelityTipoRegolaType { get; set; }

        public string FidelityRegolaFidelityTipoRegolaTypeDescrizione { get; set; }

        public string EntitaDescrizione { get; set; }

        public string MagazzinoDocumentoDescrizione { get; set; }
        
        /// <summary>
        /// Two currency blocks follow. One goes with ValoreMontanteTransazione and the other with
        /// ImportoTransazione, matching the two currency ids among the base fields below.
        /// </summary>
        public string ValutaValoreMontanteTransazioneCodice { get; set; }

        public string ValutaValoreMontanteTransazioneDescrizione { get; set; }

        public string ValutaValoreMontanteTransazioneSimbolo { get; set; }

        public string ValutaImportoTransazioneCodice { get; set; }

        public string ValutaImportoTransazioneDescrizione { get; set; }

        public string ValutaImportoTransazioneSimbolo { get; set; }

        /// <summary>
        /// Code matching FidelityFigliaId below; like that nullable id, it can be absent.
        /// </summary>
        public string FidelityFigliaCodice { get; set; }

        //Campi effettivi di base
        public string GuidDocumento { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public System.Int64 FidelityTipoTransazioneId { get; set; }

        /// <summary>
        /// FidelityId and FidelityIniziativaId are non-nullable, so a transaction always carries a
        /// value for both (0 if unset), while FidelityFigliaId, FidelityRegolaId and EntitaId may
        /// be null.
        /// </summary>
        public System.Int64 FidelityId { get; set; }

        public System.Int64? FidelityFigliaId { get; set; }

        public System.Int64 FidelityIniziativaId { get; set; }

        public System.Int64? FidelityRegolaId { get; set; }

        public System.Int64? EntitaId { get; set; }

        //Si riferisce a un documento di tipo fiscale di vendita che ha prodotto la transazione
        public System.Int64? DocumentoId { get; set; }

        /// <summary>
        /// Non-nullable, unlike ImportoTransazione, so every transaction carries a montante value
        /// (0 if unset), with its currency id kept separate and nullable.
        /// </summary>
        public decimal ValoreMontanteTransazione { get; set; }

        public System.Int64? ValutaValoreMontanteTransazioneId { get; set; }

        //Importo in euro che ha prodotto il valore montante
        public decimal? ImportoTransazione { get; set; }

        public System.Int64? ValutaImportoTransazioneId { get; set; }

        /// <summary>
        /// A free-text string; this type places no format on it.
        /// </summary>
        public string LogCalcoloValoreMontanteTransazione { get; set; }

        /// <summary>
        /// Single nullable ids, whereas BaseConfermaTransazioneFidelityDtoSave carries lists in
        /// ArticoliPremioIds and CouponRegolePremioIds.
        /// </summary>
        public System.Int64? ArticoloPremioId { get; set; }

        public System.Int64? CouponRegolaPremioId { get; set; }
    }




    /// <summary>
    /// Same transaction columns as the lower part of FidelityTransazioneDto, in a slightly
    /// different order, with Codice and Descrizione inherited rather than declared.
    /// </summary>
    public class FidelityTransazioneDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public System.Int64 FidelityTipoTransazioneId { get; set; }

        /// <summary>
        /// Non-nullable, while FidelityFigliaId below may be null, so a save always names a card
        /// but only optionally a second one.
        /// </summary>
        public System.Int64 FidelityId { get; set; }

        public System.Int64? FidelityFigliaId { get; set; }

        public System.Int64 FidelityIniziativaId { get; set; }

        public System.Int64? FidelityRegolaId { get; set; }

        public System.Int64? EntitaId { get; set; }

        /// <summary>
        /// DocumentoId and GuidDocumento are separate fields; nothing in this type requires either
        /// to be set or the two to agree.
        /// </summary>
        public System.Int64? DocumentoId { get; set; }

        public string GuidDocumento { get; set; }

        /// <summary>
        /// Non-nullable decimal: a request that omits it arrives as 0.
        /// </summary>
        public decimal ValoreMontanteTransazione { get; set; }

        public System.Int64? ValutaValoreMontanteTransazioneId { get; set; }

        public decimal? ImportoTransazione { get; set; }

        public System.Int64? ValutaImportoTransazioneId { get; set; }

        public string LogCalcoloValoreMontanteTransazione { get; set; }

        public System.Int64? ArticoloPremioId { get; set; }

        public System.Int64? CouponRegolaPremioId { get; set; }
    }
}
