/*
 * Holds the stored values of one detail row of a stock movement in the shape used for saving, with
 * no display fields. It matches the stored part of MovimentoMagazzinoDettaglioDto by name and
 * type, plus a string Guid that the read row does not declare.
 */
using System;
using Hangfire;
using System.Data.Entity;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoDettaglio
{
    public class MovimentoMagazzinoDettaglioDtoIudSave : BaseEntityDtoIudSave
    {
        #region ================================================================= PROPERTIES

        /// <summary>
        /// A plain string, so no format is checked here, and an unset value is null.
        /// </summary>
        public string Guid { get; set; }
        /// <summary>
        /// Non-nullable link to the header row that reads 0 when the caller does not fill it.
        /// </summary>
        public long MovimentoMagazzinoId { get; set; }
        /// <summary>
        /// An int defaulting to 0; the class does not keep its values unique across rows.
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
        /// Row totals are stored as given; nothing here derives them from Quantita and the unit
        /// prices.
        /// </summary>
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }
        public string Sconto { get; set; }
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }
        public long? ImpostaId { get; set; }
        public ScontoType ScontoType { get; set; }
        public string Note { get; set; }
        public long? MovimentoMagazzinoDettaglioCollegatoId { get; set; }
        public decimal? QuantitaCollo { get; set; }
        #endregion
    }
}
