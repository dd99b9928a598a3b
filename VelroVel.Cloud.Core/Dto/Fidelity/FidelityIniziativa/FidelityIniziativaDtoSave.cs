/*
 * Save input for an initiative. It adds to the base code and description an optional campaign, two
 * nullable date ranges and FidelityTipoMontanteId, a non-nullable long that is 0 when omitted.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityIniziativa
{
    public class FidelityIniziativaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public Nullable<long> FidelityCampagnaId { get; set; }
        public Nullable<DateTime> DataValiditaDa { get; set; }
        public Nullable<DateTime> DataValiditaA { get; set; }
        public Nullable<DateTime> DataValiditaMontanteDa { get; set; }
        public Nullable<DateTime> DataValiditaMontanteA { get; set; }
        public long FidelityTipoMontanteId { get; set; }
    }
}
