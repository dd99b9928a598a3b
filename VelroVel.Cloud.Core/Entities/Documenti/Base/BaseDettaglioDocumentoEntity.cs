/*
 * Describes one row of a document: its product, quantity and unit, unit and row prices with and
 * without tax, discount, purchase cost, tax and selling user. The row classes of each document
 * type inherit it and add a key back to their own header.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
namespace VelroVel.Cloud.Core.Entities.Documenti.Base
{
    public class BaseDettaglioDocumentoEntity : BaseAziendaEntity
    {
        /// <summary>
        /// Guid is a plain string, not System.Guid, so its format is not checked by the type.
        /// </summary>
        public string Guid { get; set; }
        public int OrdineDettaglio { get; set; }

        public virtual Prodotto Prodotto { get; set; }
        /// <summary>
        /// Each reference pairs a virtual navigation property with a nullable key, so a row can be
        /// saved with no product, row cause, unit, tax or selling user.
        /// </summary>
        public long? ProdottoId { get; set; }

        public virtual CausaleRigaDocumento CausaleRigaDocumento { get; set; }
        public long? CausaleRigaDocumentoId { get; set; }

        /// <summary>
        /// The description and barcode are stored as text on the row, so they can be read without
        /// loading Prodotto.
        /// </summary>
        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }

        public decimal Quantita { get; set; }

        public virtual UnitaMisura UnitaMisura { get; set; }
        public long? UnitaMisuraId { get; set; }

        /// <summary>
        /// Prices are split into unit and row-total values, each with and without tax, plus the tax
        /// part of the row. Nothing here keeps them consistent, so code that changes one must
        /// recompute the others.
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }

        /// <summary>
        /// Sconto is a string read together with ScontoType; its format is not defined in this
        /// class.
        /// </summary>
        public string Sconto { get; set; }

        public decimal PrezzoUnitarioSenzaScontoConImpostaMenuEngineering { get; set; }

        /// <summary>
        /// Prezzo di acquisto
        /// </summary>
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }

        public virtual Imposta Imposta { get; set; }
        public long? ImpostaId { get; set; }

        public ScontoType ScontoType { get; set; }
        public string Note { get; set; }

        public virtual Utente UtenteVendita { get; set; }
        public long? UtenteVenditaId { get; set; }
        public bool IsPremioFidelity { get; set; }
        public string Note2 { get; set; }
        public int? IdentificativoMultiRow { get; set; }
        public decimal? QuantitaCollo { get; set; }
    }
}
