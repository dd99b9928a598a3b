/*
 * Builds a MenuEngineeringDto from an optional start and end date and categories passed as one
 * comma-separated id string.
 */
using System;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Dto.MenuEngineering;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.MenuEngineering
{
    public interface IMenuEngineeringService : IBaseService
    {
        Task<MenuEngineeringDto> MenuEngineeringAsync(DateTime? dataInizio, DateTime? dataFine, string categoriaIdsCsv);
    }
}
