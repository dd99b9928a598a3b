/*
 * Declares a service built on IBaseService and keyed by entity id or entity code. Field listings
 * and DTO-to-entity field names return directly, while code proposals come back as long or string
 * tasks.
 */
using VelroVel.Cloud.Core.Entities.Autocomplete;
using VelroVel.Cloud.Core.Services.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Autocomplete
{
    public interface IAutocompleteService : IBaseService
    {
        List<AutocompleteObject> GetFieldDto(long entitaId);
        Task<long> ProponiCodiceLongAsync(string codiceEntita);
        Task<string> ProponiCodiceStringAsync(string codiceEntita);
        string GetFieldEntityFromDtoField(string dtoFieldName, long entitaId);
    }
}
