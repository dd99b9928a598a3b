/*
 * Extends the entity repository for types derived from BaseAziendaEntity. It adds a loader for
 * related detail collections, where both master and detail must be BaseAziendaEntity.
 * GetAziendaScrittura returns a long id for an entity and a subentity string.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace VelroVel.Cloud.Core.Repositories.Base
{
    public interface IBaseEntityAziendaRepository<TEntity> : IBaseEntityRepository<TEntity>
        where TEntity : BaseAziendaEntity
    {
        void LoadRelatedEntityAzienda<TEntityMaster, TEntityDetail>(TEntityMaster entityMaster, Expression<Func<TEntityMaster, ICollection<TEntityDetail>>> entityDetail, string[] entityDetailNavigationProperties = null, Expression<Func<TEntityDetail, bool>> whereEntityDetail = null)
            where TEntityMaster : BaseAziendaEntity
            where TEntityDetail : BaseAziendaEntity;
        long GetAziendaScrittura(TEntity entity, string subentity);
    }
}
