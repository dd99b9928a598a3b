/*
 * Read model for a PrecontoIncasso: its PrecontoId, a DataIncasso and an ImportoConImposta amount.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;
namespace VelroVel.Cloud.Core.Dto.Documenti.PrecontoIncasso
{
    public class PrecontoIncassoDto : BaseAziendaEntityDto
    {
        public long PrecontoId { get; set; }
        public DateTime DataIncasso { get; set; }
        public decimal ImportoConImposta { get; set; }
    }
}
