/*
 * Flat read model whose columns join a card with its optional parent card, one balance, and that
 * balance's initiative, campaign and currency. This lets balances be listed without loading the
 * related entities.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Fidelity;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    /// <summary>
    /// Read-only balance view across companies; it is not company-scoped and so derives from
    /// BaseEntity.
    /// </summary>
    public class VwFidelitySaldoNoAzienda : BaseEntity
    {
        public string Codice { get; set; }
        public Nullable<long> SoggettoId { get; set; }
        public Nullable<DateTime> FidelityDataAttivazione { get; set; }
        public Nullable<DateTime> FidelityDataDisattivazione { get; set; }
        /// <summary>
        /// The card's own flag is a plain bool, while the parent's flag is nullable, since the
        /// parent columns may be missing.
        /// </summary>
        public bool FidelityIsAttiva { get; set; }

        //padre
        public string FidelityPadreCodice { get; set; }
        /// <summary>
        /// Parent card columns are null when the card has no parent.
        /// </summary>
        public Nullable<DateTime> FidelityPadreDataAttivazione { get; set; }
        public Nullable<DateTime> FidelityPadreDataDisattivazione { get; set; }
        public Nullable<bool> FidelityPadreIsAttiva { get; set; }

        //montante
        public decimal FidelityMontanteValoreMontante { get; set; }
        /// <summary>
        /// Nullable like FidelityMontante.ValutaId, where point balances carry no currency.
        /// </summary>
        public Nullable<long> FidelityMontanteValutaId { get; set; }
        /// <summary>
        /// FidelityMontante holds one balance per card and initiative, so this id together with the
        /// card code picks out one balance.
        /// </summary>
        public long FidelityMontanteFidelityIniziativaId { get; set; }
        public string FidelityIniziativaDescrizione { get; set; }
        public long FidelityIniziativaFidelityCampagnaId { get; set; }
        public string FidelityCampagnaDescrizione { get; set; }
        public Nullable<DateTime> FidelityIniziativaDataValiditaDa { get; set; }
        public Nullable<DateTime> FidelityIniziativaDataValiditaA { get; set; }
        public Nullable<DateTime> FidelityIniziativaDataValiditaMontanteDa { get; set; }
        public Nullable<DateTime> FidelityIniziativaDataValiditaMontanteA { get; set; }
        /// <summary>
        /// The balance mode decides how FidelityMontanteValoreMontante is read, for example as
        /// points or as an amount.
        /// </summary>
        public FidelityTipoMontanteModalitaType FidelityTipoMontanteFidelityTipoMontanteModalitaType { get; set; }
        public string ValutaCodice { get; set; }
        public string ValutaDescrizione { get; set; }
        public string ValutaSimbolo { get; set; }
    }
}
