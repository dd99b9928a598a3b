/*
 * Extends IBaseEntityService for entities derived from BaseAziendaEntity. It adds duplication by
 * id, with or without details, bulk edits, and field-level changes to one entity.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Object;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Base
{
    public interface IBaseAziendaService<TEntity> : IBaseEntityService<TEntity>
        where TEntity : BaseAziendaEntity
    {
        Task<TEntity> DuplicaRecordAsync(long id);
        Task<TEntity> DuplicaRecordConDettagliAsync(long id);
        Task ApplicaModificheMassiveAsync(ModificheMassiveObject modificheMassiveObject, string subentity = null);
        /// <summary>
        /// Every flag defaults to false and subentity defaults to null, so a plain call passes only
        /// the list. ModificaRecordAsync returns a list of strings, and its Imposta and field list
        /// are optional.
        /// </summary>
        Task AggiornamentoMassivoAsync(List<AggiornamentoMassivoObject> aggiornamentoMassivoObjects, string subentity = null, bool isCheckPermissionOneTime = false, bool isDelete = false, bool isGetRaw = false);
        Task<List<string>> ModificaRecordAsync(List<CampoValoreObject> campiValori, TEntity entity, Imposta imposta = null, List<string> campiDaAggiornare = null);
    }
}
