/*
 * Extends IBaseAziendaService for BaseDettaglioDocumentoEntity types with a generic
 * giacenze-insert step on update and a soft delete that returns a sequence of long ids.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Base
{
    public interface IBaseDettaglioDocumentoService<TEntity> : IBaseAziendaService<TEntity>
        where TEntity : BaseDettaglioDocumentoEntity
    {
        /// <summary>
        /// The method is generic over a second detail type, so the read entity need not be TEntity.
        /// FaseDocumento is optional and defaults to null.
        /// </summary>
        Task InserisciGiacenzeInUpdateAsync<TDettaglioDocumentoEntity>(long id, TDettaglioDocumentoEntity readEntity, FaseDocumento faseDocumento = null)
            where TDettaglioDocumentoEntity : BaseDettaglioDocumentoEntity;
        /// <summary>
        /// Requires a forced FaseDocumento and an expression predicate. All six removal flags
        /// default to true, so a caller turns off each related removal by passing false.
        /// </summary>
        Task<IEnumerable<long>> SoftDeleteAsync(FaseDocumento faseDocumentoForzato,
            Expression<Func<TEntity, bool>> where,
            string subentity = null,
            bool isRimuoviAllegato = true,
            bool isRimuoviImmagine = true,
            bool isRimuoviTraduzione = true,
            bool isRimuoviDatoUlterioreValore = true,
            bool isRimuoviOggettoGrafico = true,
            bool isRimuoviAreaCompetenzaAssociazione = true);
    }
}
