/*
 * Three shapes of one invoice detail line. FatturaDettaglioSmartDto is slim, with its own Id and
 * tax display fields. FatturaDettaglioDto is fuller and adds stock quantities, codes and
 * descriptions for queries and display. FatturaDettaglioDtoSave writes a line and adds fidelity
 * and coupon fields. The price fields share names across all three, so a line can be copied field
 * by field; each class only holds values and computes none of them.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaDettaglio
{
    /// <summary>
    /// Has no base class, so Id is declared here; unlike the other two it has no FatturaId or
    /// OrdineDettaglio and cannot tie the line to an invoice by itself.
    /// </summary>
    public class FatturaDettaglioSmartDto
    {
        public long Id { get; set; }

        public decimal Quantita { get; set; }
        public long? UnitaMisuraId { get; set; }
        public string UnitaMisuraSimbolo { get; set; }
        /// <summary>
        /// Unit prices and row totals are independent decimals; setting Quantita to 2 and a unit
        /// price of 5.00 leaves TotalePrezzoRigaConScontoSenzaImposta at 0 until the caller sets
        /// it.
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        public string Sconto { get; set; }


        /// <summary>
        /// ArticoloDescrizione and DescrizioneArticolo are two separate strings; setting one leaves
        /// the other null.
        /// </summary>
        public string ArticoloDescrizione { get; set; }
        public long? ArticoloId { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }


        public long? ImpostaId { get; set; }
        public decimal? ImpostaPercentuale { get; set; }
        public string ImpostaCodice { get; set; }
        public string ImpostaDescrizione { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }
        public string DescrizioneArticolo { get; set; }
    }

    public class FatturaDettaglioDto : BaseAziendaEntityDto
    {
        //Campi avanzati per query  FatturaDettaglio
        public string ProdottoDescrizioneComposita { get; set; }
        /// <summary>
        /// Stock quantities are non-nullable, so a line where they are not filled reads 0 rather
        /// than null.
        /// </summary>
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
        /// <summary>
        /// Non-nullable here, while FatturaDettaglioSmartDto uses decimal? for the same name, so an
        /// absent rate shows as 0 in this class.
        /// </summary>
        public decimal ImpostaPercentuale { get; set; }
        public string UnitaMisuraSimbolo { get; set; }
        public string UtenteVenditaSoggettoDescrizione { get; set; }
        public string ProdottoArticoloCodice { get; set; }
        public string CausaleRigaDocumentoCodice { get; set; }
        public string CausaleRigaDocumentoDescrizione { get; set; }
        public string ImpostaCodice { get; set; }
        public long ProdottoArticoloId { get; set; } //per filtro ricerca fattura
        public long ProdottoArticoloUnitaMisuraMagazzinoId { get; set; } //per visibilità tasto listino rispetto a magazzino

        public long? FatturaId { get; set; }
        /// <summary>
        /// An int with default 0; duplicate values among lines of one invoice are not checked here.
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
        /// <summary>
        /// A third unit price beside the two above; it is not derived from them.
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoConImpostaMenuEngineering { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        public string Sconto { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        public long? ImpostaId { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        public string Note { get; set; }
        public long? UtenteVenditaId { get; set; }
        public decimal? QuantitaCollo { get; set; }
    }

    public class FatturaDettaglioDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        public long? FatturaId { get; set; }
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
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        public string Note { get; set; }
        public long? UtenteVenditaId { get; set; }
        /// <summary>
        /// IsPremioFidelity and the coupon fields exist only in the save shape; FatturaDettaglioDto
        /// has no matching properties.
        /// </summary>
        public bool IsPremioFidelity { get; set; }
        public decimal? QuantitaCollo { get; set; }

        //BUONI SCONTO
        public long? CouponRegolaId { get; set; }
        /// <summary>
        /// The two Zefiro_ flags and Zefiro_ImportoCouponDaBruciare are independent of each other
        /// and of CouponRegolaId; a null amount differs from 0.
        /// </summary>
        public bool Zefiro_IsRientroCoupon { get; set; }
        public bool Zefiro_IsBruciaturaCouponEseguita { get; set; }
        public decimal? Zefiro_ImportoCouponDaBruciare { get; set; }
        public string CodiceBarcodeBuono { get; set; }
    }
}
