using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Services.Base
{
    /// <summary>
    /// Base for company-scoped entities that carry a Codice.
    /// </summary>
    public interface IBaseAziendaCodiceEntityService<TEntity> : IBaseAziendaService<TEntity>
        where TEntity : BaseAziendaCodiceEntity
    {
    }
}
