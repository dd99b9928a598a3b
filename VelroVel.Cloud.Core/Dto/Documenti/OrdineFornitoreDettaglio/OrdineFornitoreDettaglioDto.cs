/*
 * Holds one OrdineFornitoreDettaglio row as auto-properties with no logic. A first region holds
 * related values such as product, article, unit and tax codes and stock quantities. The second
 * region holds the row's own columns, which match OrdineFornitoreDettaglioDtoSave and
 * OrdineFornitoreDettaglioDtoIudSave property for property. Only the first region is unique to
 * this class.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitoreDettaglio
{
    public class OrdineFornitoreDettaglioDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {

        #region Dati ereditati in Deserialize dalla tabella

        public string ProdottoDescrizioneComposita { get; set; }
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
        public string ArticoloFornitoreCodice { get; set; }
        public string UnitaMisuraSimbolo { get; set; }
        /// <summary>
        /// ImpostaPercentuale is a string, not a number, so any arithmetic on it needs parsing
        /// first.
        /// </summary>
        public string ImpostaPercentuale { get; set; }
        public string ArticoloCodice { get; set; }
        public string ImpostaCodice { get; set; }
        /// <summary>
        /// This is non-nullable, unlike ProdottoId below, so an unset value reads 0.
        /// </summary>
        public long ProdottoArticoloId { get; set; }
        public string CausaleRigaDocumentoCodice { get; set; }
        public string CausaleRigaDocumentoDescrizione { get; set; }

        #endregion

        #region Dati da campi della Table

        public Nullable<long> OrdineFornitoreId { get; set; }
        /// <summary>
        /// OrdineDettaglio is a plain int with no uniqueness or ordering check in this class.
        /// </summary>
        public int OrdineDettaglio { get; set; }
        public Nullable<long> ProdottoId { get; set; }
        public Nullable<long> CausaleRigaDocumentoId { get; set; }

        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }

        public decimal Quantita { get; set; }

        public Nullable<long> UnitaMisuraId { get; set; }

        /// <summary>
        /// The price and total fields are independent decimals. Nothing here computes a total from
        /// Quantita and a unit price.
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }

        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }

        public decimal TotalePrezzoRigaConScontoSenzaImposta { get; set; }

        public decimal TotalePrezzoRigaConScontoConImposta { get; set; }
        public decimal TotalePrezzoRigaImposta { get; set; }


        public string Sconto { get; set; }


        #region SoloAcquisto
        public decimal PrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        public decimal TotalePrezzoAcquistoRigaConScontoSenzaImposta { get; set; }


        #endregion

        public Nullable<long> ImpostaId { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }

        public string Note { get; set; }
        public Nullable<long> UtenteVenditaId { get; set; }


        public decimal QtaEvasa { get; set; }
        /// <summary>
        /// IsRigaEvasa is set separately from QtaEvasa and Quantita, and the class does not derive
        /// it from them.
        /// </summary>
        public bool IsRigaEvasa { get; set; }

        public Nullable<DateTime> DataConsegna { get; set; }
        public Nullable<decimal> QuantitaCollo { get; set; }

        #endregion
    }
}
