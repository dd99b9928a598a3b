/*
 * Defines the generic repository contract over an Entity Framework context. It covers queries, raw
 * SQL and stored procedure execution, and adding, removing and upserting entities. It also changes
 * how the context tracks entities or their properties. Settable flags and strings such as
 * CommandTimeout, the azienda-related flags and AziendeLetturaIdSingolaritaCsv are held on the
 * repository instance itself, not passed per call.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using VelroVel.Cloud.Core.Object;

namespace VelroVel.Cloud.Core.Repositories.Base
{
    public interface IBaseRepository<TEntity>
        where TEntity : class
    {
        List<string> EntitaSingolarita { get; }
        int? CommandTimeout { get; set; }
        bool IsNonFiltrarePerAziendaInGet { get; set; }
        bool IsFiltraPerAziendaScritturaInGet { get; set; }
        bool IsForzaAziendaInserimento { get; set; }
        bool IsVisualizzaAncheCampiNonVisibili { get; set; }
        string AziendeLetturaIdSingolaritaCsv { get; set; }
        bool IsSkipSingolarita { get; set; }

        /// <summary>
        /// DetachFromContext and the Set...PropertyFromContext methods move an entity or object to
        /// detached, unchanged or modified tracking in the context.
        /// </summary>
        void DetachFromContext(TEntity entity);
        void SetUnchangedPropertyFromContext(object property);

        /// <summary>
        /// Takes field and value pairs plus an optional campiDaAggiornare list, null by default,
        /// and returns a list of strings.
        /// </summary>
        List<string> ModificaRecord(List<CampoValoreObject> campiValori, TEntity entity, List<string> campiDaAggiornare = null);

        void UpdateEntityFromContext(TEntity entityDestination, TEntity entitySource);

        EntityType GetTableEntityType(Type DBType);

        List<PropertyInfo> GetNavigationProperties(TEntity entity);

        object GetPropertyValue(object src, string propName);

        /// <summary>
        /// The SQL methods come in async and sync pairs. The generic ones return rows mapped to
        /// TReturn and the non-generic ones return nothing.
        /// </summary>
        Task<IEnumerable<TReturn>> ExecuteQueryAsync<TReturn>(string query, params object[] parameters);

        IEnumerable<TReturn> ExecuteQuery<TReturn>(string query, params object[] parameters);

        Task ExecuteQueryAsync(string query, params object[] parameters);

        void ExecuteQuery(string query, params object[] parameters);

        /// <summary>
        /// Runs a stored procedure by name, with no parameters and no result.
        /// </summary>
        Task ExecuteStoreProcedureNoResultAsync(string storedProcedureName);

        IEnumerable<TEntity> Get(Expression<Func<TEntity, bool>> @where, params Expression<Func<TEntity, object>>[] navigationProperties);

        IEnumerable<TEntity> GetAll();

        Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate);

        /// <summary>
        /// Add, AddRange and AddOrUpdate all accept an optional subentity string that defaults to
        /// null.
        /// </summary>
        void Add(TEntity entity, string subentity = null);

        void AddRange(IEnumerable<TEntity> entities, string subentity = null);

        void Remove(TEntity entity);

        void RemoveRange(IEnumerable<TEntity> entities);

        /// <summary>
        /// identifierExpression selects the properties used to match existing rows, as with Entity
        /// Framework's AddOrUpdate. entities is a params array, so one or many entities can be
        /// passed.
        /// </summary>
        void AddOrUpdate(Expression<Func<TEntity, object>> identifierExpression, string subentity = null, params TEntity[] entities);

        void SetDetachedPropertyFromContext(object property);

        void SetModifiedPropertyFromContext(object property);
    }
}
