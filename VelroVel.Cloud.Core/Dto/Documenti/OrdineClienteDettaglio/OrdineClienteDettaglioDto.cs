/*
 * Carries one row of a customer order in three shapes that pair with the order's shapes. The read
 * shape adds product, stock and tax display values. The two write shapes hold the same stored row
 * fields. A row links to its order through a nullable OrdineClienteId and sits in that order's row
 * collection. Prices, totals and fulfilment values are stored as given, and nothing here derives
 * one from another.
 */
namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineClienteDettaglio
{
    using VelroVel.Cloud.Core.Dto.Base;
    using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
    using VelroVel.Cloud.Core.Dto.Base.DtoSave;
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    using System;
    using System.ComponentModel.DataAnnotations;


 

    /// <summary>
    /// Read shape of a row. The Descrizioni block adds display values and stock quantities that
    /// neither save shape has.
    /// </summary>
    public class OrdineClienteDettaglioDto : BaseAziendaEntityDto
    {
        #region Descrizioni

        public string ProdottoDescrizioneComposita { get; set; }
        /// <summary>
        /// Stock quantities for the row's product, held only on the read shape. As decimals they
        /// are 0 when not set.
        /// </summary>
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
        public string UnitaMisuraSimbolo { get; set; }
        /// <summary>
        /// The tax percentage is text here, while the row itself refers to the tax through
        /// ImpostaId.
        /// </summary>
        public string ImpostaPercentuale { get; set; }
        public string ArticoloCodice { get; set; }
        public string ImpostaCodice { get; set; }
        /// <summary>
        /// Non-nullable, so it is 0 when absent, unlike the nullable ProdottoId below.
        /// </summary>
        public long ProdottoArticoloId { get; set; }

        public string CausaleRigaDocumentoCodice { get; set; }
        public string CausaleRigaDocumentoDescrizione { get; set; }

        #endregion

        /// <summary>
        /// Nullable, so a row can be built before it is tied to an order id.
        /// </summary>
        public long? OrdineClienteId { get; set; }
        /// <summary>
        /// A plain int that is 0 unless set. Nothing in these classes assigns it or renumbers rows.
        /// </summary>
        public int OrdineDettaglio { get; set; }
        public long? ProdottoId { get; set; }
        public long? CausaleRigaDocumentoId { get; set; }
        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }
        public decimal Quantita { get; set; }
        public long? UnitaMisuraId { get; set; }
        /// <summary>
        /// Unit prices before discount, with and without tax, are followed by row totals after
        /// discount. All are stored as given, so for Quantita 2 at 10.00 these classes do not check
        /// that a total reads 20.00.
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        /// <summary>
        /// The discount is text read together with ScontoType, as on the order.
        /// </summary>
        public string Sconto { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        public long? ImpostaId { get; set; }
        public ScontoType ScontoType { get; set; }
        public string Note { get; set; }
        public long? UtenteVenditaId { get; set; } //utente chi rigjistra la vendita

        /// <summary>
        /// QtaEvasa and IsRigaEvasa are set independently. A row whose QtaEvasa equals Quantita
        /// keeps IsRigaEvasa false unless the filler sets it.
        /// </summary>
        public decimal QtaEvasa { get; set; }
        public bool IsRigaEvasa { get; set; }
        public DateTime? DataConsegna { get; set; }

        /// <summary>
        /// Nullable, so null means no value was given, as distinct from 0.
        /// </summary>
        public decimal? QuantitaCollo { get; set; }

    }


    /// <summary>
    /// Write shape of a row, used inside OrdineClienteDtoIudSave. It has the same stored fields as
    /// the read shape but no display block.
    /// </summary>
    public class OrdineClienteDettaglioDtoIudSave : BaseEntityDtoIudSave
    {
        public OrdineClienteDettaglioDtoIudSave()
        {

        }
        public long? OrdineClienteId { get; set; }
        public int OrdineDettaglio { get; set; }
        public long? ProdottoId { get; set; }
        public long? CausaleRigaDocumentoId { get; set; }
        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }
        public decimal Quantita { get; set; }
        public long? UnitaMisuraId { get; set; }
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        public string Sconto { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        public long? ImpostaId { get; set; }
        public ScontoType ScontoType { get; set; }
        public string Note { get; set; }
        public long? UtenteVenditaId { get; set; } //utente chi rigjistra la vendita

        public decimal QtaEvasa { get; set; }
        public bool IsRigaEvasa { get; set; }

        public DateTime? DataConsegna { get; set; }
        public decimal? QuantitaCollo { get; set; }

    }

    /// <summary>
    /// Write shape of a row, used inside OrdineClienteDtoSave. Its fields match the IudSave row
    /// field for field.
    /// </summary>
    public class OrdineClienteDettaglioDtoSave : BaseEntityDtoSave
    {
        public OrdineClienteDettaglioDtoSave()
        {

        }
        public long? OrdineClienteId { get; set; }
        public int OrdineDettaglio { get; set; }
        public long? ProdottoId { get; set; }
        public long? CausaleRigaDocumentoId { get; set; }
        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }
        public decimal Quantita { get; set; }
        public long? UnitaMisuraId { get; set; }
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        public string Sconto { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        public long? ImpostaId { get; set; }
        public ScontoType ScontoType { get; set; }
        public string Note { get; set; }
        public long? UtenteVenditaId { get; set; } //utente chi rigjistra la vendita
        public decimal QtaEvasa { get; set; }
        public bool IsRigaEvasa { get; set; }
        public DateTime? DataConsegna { get; set; }

        public decimal? QuantitaCollo { get; set; }

    }
}
