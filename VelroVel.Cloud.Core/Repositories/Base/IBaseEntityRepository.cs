/*
 * Extends the base repository for BaseEntity types with delete-oriented queries, raw reads and
 * loading of related data. Related data can be a detail collection chosen by expression or a
 * navigation property named by string. GetFilter builds a typed Filter from a QueryObject.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.ExpressionBuilder.Generics;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace VelroVel.Cloud.Core.Repositories.Base
{
    public interface IBaseEntityRepository<TEntity> : IBaseRepository<TEntity>
        where TEntity : BaseEntity
    {
        IEnumerable<TEntity> GetForDelete(Expression<Func<TEntity, bool>> where, params Expression<Func<TEntity, object>>[] navigationProperties);
        /// <summary>
        /// Takes the same predicate and navigation property arguments as GetForDelete.
        /// </summary>
        IEnumerable<TEntity> GetForDeleteNoFiltroAzienda(Expression<Func<TEntity, bool>> where, params Expression<Func<TEntity, object>>[] navigationProperties);

        /// <summary>
        /// The detail collection is selected by an expression on the master; the optional string
        /// array and detail predicate default to null and can be omitted.
        /// </summary>
        void LoadRelatedEntity<TEntityMaster, TEntityDetail>(TEntityMaster entityMaster, Expression<Func<TEntityMaster, ICollection<TEntityDetail>>> entityDetail, string[] entityDetailNavigationProperties = null, Expression<Func<TEntityDetail, bool>> whereEntityDetail = null)
            where TEntityMaster : BaseEntity
            where TEntityDetail : BaseEntity;

        void LoadRelatedEntity<TEntityMaster>(TEntityMaster entityMaster, string navigationProperty) where TEntityMaster : BaseEntity;

        IEnumerable<TEntity> GetRaw(Expression<Func<TEntity, bool>> @where, params Expression<Func<TEntity, object>>[] navigationProperties);

        /// <summary>
        /// excludedFilterObjectFields names FilterObject fields to leave out when building the
        /// Filter; T is restricted to reference types.
        /// </summary>
        Filter<T> GetFilter<T>(QueryObject queryObject, List<string> excludedFilterObjectFields) where T : class;
    }
}
