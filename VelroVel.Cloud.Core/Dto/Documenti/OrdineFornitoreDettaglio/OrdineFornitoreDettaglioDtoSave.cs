/*
 * Carries the column values of one OrdineFornitoreDettaglio row on the BaseEntityDtoSave base.
 * These are the rows held by OrdineFornitoreDtoSave. The properties are the same as on
 * OrdineFornitoreDettaglioDtoIudSave, with no description fields and no logic.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitoreDettaglio
{
    public class OrdineFornitoreDettaglioDtoSave : Dto.Base.DtoSave.BaseEntityDtoSave
    {


        public Nullable<long> OrdineFornitoreId { get; set; }
        /// <summary>
        /// OrdineDettaglio is a plain int, and this class checks neither ordering nor uniqueness.
        /// </summary>
        public int OrdineDettaglio { get; set; }
        public Nullable<long> ProdottoId { get; set; }
        public Nullable<long> CausaleRigaDocumentoId { get; set; }

        public string DescrizioneArticolo { get; set; }
        public string StoricoProdotto_BarcodeCodice { get; set; }

        public decimal Quantita { get; set; }

        public Nullable<long> UnitaMisuraId { get; set; }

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
        /// QtaEvasa and IsRigaEvasa are independent values. This class does not compare either one
        /// with Quantita.
        /// </summary>
        public decimal QtaEvasa { get; set; }
        public bool IsRigaEvasa { get; set; }

        public Nullable<DateTime> DataConsegna { get; set; }
        public Nullable<decimal> QuantitaCollo { get; set; }

    }
}
