/*
 * Declares the generic contract for services over one entity type derived from BaseEntity. It
 * covers reads by long id, by QueryObject or by predicate, single and batch inserts, updates, soft
 * deletes, validation and permission lookup, plus tree and path helpers built from a mapping into
 * RecursiveObject. Most members take an optional subentity string that defaults to null. It
 * extends IBaseService and declares CommandTimeout and UnitOfWork again with the same signatures,
 * so one implementing property satisfies both interfaces.
 */
namespace VelroVel.Cloud.Core.Services.Base
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Entities.Base;
    using VelroVel.Cloud.Core.Entities.Licenze.Permesso;
    using VelroVel.Cloud.Core.Object;
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Threading.Tasks;

    public interface IBaseEntityService<TEntity> : IBaseService
        where TEntity : BaseEntity
    {
        int? CommandTimeout { get; set; }
        IUnitOfWork UnitOfWork { get; }

        Task<TEntity> GetAsync(long id, string subentity = null);
        Task<QueryResult<TEntity>> GetAsync(QueryObject queryObject, string subentity = null);
        /// <summary>
        /// The predicate is an expression tree rather than a delegate, so a query provider can
        /// translate it instead of running it in memory.
        /// </summary>
        Task<TEntity> GetRawFirstOrDefaultAsync(Expression<Func<TEntity, bool>> where, string subentity = null);
        Task<TEntity> GetForUpdateAsync(long id, string subentity = null);
        Task InsertAsync(TEntity entity, string subentity = null);
        /// <summary>
        /// Unlike the two InsertAsync overloads, which return no result, this one returns a bool.
        /// </summary>
        Task<bool> InsertOrUpdateAsync(TEntity entity, string subentity = null);
        Task InsertAsync(IEnumerable<TEntity> entities, string subentity = null);
        /// <summary>
        /// Takes the target id separately from the entity data and returns a TEntity as its result.
        /// </summary>
        Task<TEntity> UpdateAsync(long id, TEntity readEntity, string subentity = null);
        Task<TEntity> InsUpdDelAsync(TEntity entity, string subentity = null);
        /// <summary>
        /// Takes a rowVersion byte array with the id, the usual shape for optimistic concurrency,
        /// and a single string value to set.
        /// </summary>
        Task UpdateChiaveRaccordoNoTrackingAsync(long id, string chiaveRaccordo, byte[] rowVersion);
        /// <summary>
        /// Selects targets with a predicate and returns a sequence of long ids. Each of the six
        /// isRimuovi flags defaults to true, so a caller must pass false explicitly to turn one
        /// off.
        /// </summary>
        Task<IEnumerable<long>> SoftDeleteAsync(Expression<Func<TEntity, bool>> where, string subentity = null, bool isRimuoviAllegato = true, bool isRimuoviImmagine = true, bool isRimuoviTraduzione = true, bool isRimuoviDatoUlterioreValore = true, bool isRimuoviOggettoGrafico = true, bool isRimuoviAreaCompetenzaAssociazione = true, string parametroAggiuntivo = null);
        Task<List<PermessoObject>> GetPermissionsAsync(bool isJustCrud = false, string subentity = null);
        Task ValidateEntityAsync(ServiceOperationType serviceOperationType, TEntity newEntity, TEntity oldEntity = null, string subentity = null);
        /// <summary>
        /// mappingFunc turns each entity into a RecursiveObject node, ordinamentoFunc gives each
        /// tree node's string sort key, and naturaCategoriaType defaults to Retail.
        /// </summary>
        Task<List<EntityTreeObject<TEntity>>> BuildFullCategoriesTree(Func<TEntity, RecursiveObject<TEntity>> mappingFunc, Func<EntityTreeObject<TEntity>, string> ordinamentoFunc, NaturaCategoriaType naturaCategoriaType = NaturaCategoriaType.Retail);
        /// <summary>
        /// Takes a nullable id and the same kind of RecursiveObject mapping as
        /// GetRecursiveDownIdsAsync, but returns a single string instead of a list of ids.
        /// </summary>
        Task<string> GetPathAsync<TBaseAnagraficaEntity>(long? id, Func<TEntity, RecursiveObject<TBaseAnagraficaEntity>> mappingFunc)
            where TBaseAnagraficaEntity : BaseAziendaAnagraficaEntity;
        Task<List<long>> GetRecursiveDownIdsAsync<TBaseAnagraficaEntity>(long? id, Func<TEntity, RecursiveObject<TBaseAnagraficaEntity>> mappingFunc)
            where TBaseAnagraficaEntity : BaseAziendaAnagraficaEntity;
        /// <summary>
        /// Has the same predicate-in, ids-out shape as SoftDeleteAsync, but its only option is
        /// subentity.
        /// </summary>
        Task<IEnumerable<long>> SoftDeleteNoFiltroAziendaAsync(Expression<Func<TEntity, bool>> where, string subentity = null);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
