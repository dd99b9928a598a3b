/*
 * Carries one Preventivo row with its stored fields plus display values such as codes,
 * descriptions, the unit symbol and the Qta quantities, each beside the id or enum it goes with.
 * It lacks IsPremioFidelity, the coupon fields and CodiceBarcodeBuono found on the save DTOs, and
 * it has no logic, so each text field and its id are set independently.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Documenti.PreventivoDettaglio
{
    public class PreventivoDettaglioDto : BaseAziendaEntityDto
    {
        public string ProdottoDescrizioneComposita { get; set; }
        /// <summary>
        /// These quantities are plain decimals defaulting to 0, so a 0 cannot be told apart from a
        /// value never filled.
        /// </summary>
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }

        public decimal ImpostaPercentuale { get; set; }
        public string UnitaMisuraSimbolo { get; set; }
        public string UtenteVenditaSoggettoDescrizione { get; set; }
        public string ProdottoArticoloCodice { get; set; }
        public string ImpostaCodice { get; set; }
        /// <summary>
        /// Non-nullable, unlike ProdottoId, so a row with no product still carries 0 here.
        /// </summary>
        public long ProdottoArticoloId { get; set; }
        /// <summary>
        /// This string is separate from the enum at the end of the class and does not change when
        /// that enum changes.
        /// </summary>
        public string StatoAccettazioneRigaPreventivoTypeDescrizione { get; set; }

        public string CausaleRigaDocumentoCodice { get; set; }
        public string CausaleRigaDocumentoDescrizione { get; set; }

        public long? PreventivoId { get; set; }
        /// <summary>
        /// An int defaulting to 0; nothing here enforces a unique value per row.
        /// </summary>
        public int OrdineDettaglio { get; set; }
        public long? ProdottoId { get; set; }
        public long? CausaleRigaDocumentoId { get; set; }
        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }
        public decimal Quantita { get; set; }
        public long? UnitaMisuraId { get; set; }
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImpostaMenuEngineering { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        public string Sconto { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        public long? ImpostaId { get; set; }
        public ScontoType ScontoType { get; set; }
        public string Note { get; set; }
        public long? UtenteVenditaId { get; set; }

        public StatoAccettazioneRigaPreventivoType StatoAccettazioneRigaPreventivoType { get; set; }
        /// <summary>
        /// Nullable, so an unset value is null rather than 0.
        /// </summary>
        public decimal? QuantitaCollo { get; set; }
    }
}
