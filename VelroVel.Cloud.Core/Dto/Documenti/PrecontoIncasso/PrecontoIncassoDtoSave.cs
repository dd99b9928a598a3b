/*
 * Write model with the same three fields as PrecontoIncassoDto; DataIncasso is a non-nullable
 * DateTime, so an unset value is DateTime.MinValue.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;
namespace VelroVel.Cloud.Core.Dto.Documenti.PrecontoIncasso
{
    public class PrecontoIncassoDtoSave : BaseEntityDtoSave
    {
        public long PrecontoId { get; set; }
        public DateTime DataIncasso { get; set; }
        public decimal ImportoConImposta { get; set; }
    }
}
