/*
 * Carries the column values of one OrdineFornitoreDettaglio row on the BaseEntityDtoIudSave base.
 * It has no description fields and no logic. Its properties match OrdineFornitoreDettaglioDtoSave
 * one for one, so the two types differ only in their base class.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitoreDettaglio
{
    public class OrdineFornitoreDettaglioDtoIudSave : Dto.Base.DtoIudSave.BaseEntityDtoIudSave
    {


        public Nullable<long> OrdineFornitoreId { get; set; }
        public int OrdineDettaglio { get; set; }
        public Nullable<long> ProdottoId { get; set; }
        public Nullable<long> CausaleRigaDocumentoId { get; set; }

        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }

        public decimal Quantita { get; set; }

        public Nullable<long> UnitaMisuraId { get; set; }

        /// <summary>
        /// Prices and totals are taken as given, not computed from Quantita.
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


        /// <summary>
        /// QtaEvasa and IsRigaEvasa are set independently, and nothing here keeps IsRigaEvasa in
        /// line with QtaEvasa or Quantita.
        /// </summary>
        public decimal QtaEvasa { get; set; }
        public bool IsRigaEvasa { get; set; }

        public Nullable<DateTime> DataConsegna { get; set; }
        public Nullable<decimal> QuantitaCollo { get; set; }

    }
}
