/*
 * One line of a MiniComanda, which it requires through MiniComandaId. It keeps a product
 * description, quantity and prices, and optionally links a product, category and tax.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.MiniComanda
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class MiniComandaDettaglio : BaseAziendaEntity
    {
        #region Navigation Property

        public virtual MiniComanda MiniComanda { get; set; }
        public long MiniComandaId { get; set; }

        public virtual Prodotto Prodotto { get; set; }
        /// <summary>
        /// ProdottoId is optional while Prodotto_Descrizione holds text, so a line can describe a
        /// product without referencing one.
        /// </summary>
        public long? ProdottoId { get; set; }

        #endregion Navigation Property

        #region Properties

        public string Prodotto_Descrizione { get; set; }
        public int Riga { get; set; }
        public decimal Quantita { get; set; }
        public decimal Prezzo { get; set; }

        public virtual Categoria Categoria { get; set; }
        public long? CategoriaId { get; set; }

        public int? Turno { get; set; }
        public Boolean IsVariazione { get; set; }
        /// <summary>
        /// RigaVariazione and RigaMezza are plain integers like Riga, not foreign keys.
        /// </summary>
        public int? RigaVariazione { get; set; }
        public int? Ordinamento { get; set; }
        public decimal QuantitaMezza { get; set; }
        /// <summary>
        /// PrezzoComplessivo is stored on its own; it is not computed here from Quantita and
        /// Prezzo.
        /// </summary>
        public decimal PrezzoComplessivo { get; set; }
        public Boolean IsOmaggio { get; set; }

        public virtual Imposta Imposta { get; set; }
        public long? ImpostaId { get; set; }

        public DateTime? DataProduzione { get; set; }
        public Int32? RigaMezza { get; set; }
        public string Promozione_Descrizione { get; set; }
        /// <summary>
        /// VarianteProdottoFormatoId has no navigation property, so no relation is declared for it,
        /// and its description is kept as text beside it.
        /// </summary>
        public long? VarianteProdottoFormatoId { get; set; }
        public string VarianteProdottoFormatoDescrizione { get; set; }
        public int? FormatoDue { get; set; }

        #endregion Properties
    }
}
