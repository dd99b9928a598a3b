using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Base.DtoIudSave
{
    /// <summary>
    /// Save payload of a detail row that says itself whether it is inserted, updated or deleted;
    /// Id is null on an insert.
    /// </summary>
    public class BaseEntityDtoIudSave : BaseEntityDtoSave
    {
        public long? Id { get; set; }
        public IudOperationType IudOperationType { get; set; }
    }
}
