/*
 * Declares a UnitaMisura service that converts a decimal quantity between units and checks a batch
 * of conversions, returning objects for conversions not present.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IUnitaMisuraService : IBaseAziendaService<UnitaMisura>
    {
        /// <summary>
        /// The article id and source unit are nullable, while the target unit is required. The
        /// date-time, a caller-supplied conversion list and a guid all default to null.
        /// </summary>
        Task<decimal> ConvertiAsync(long? articoloId,
            decimal quantitaInput,
            long? unitaMisuraDaId,
            long unitaMisuraAId,
            DateTime? dataOraConversione = null,
            List<UnitaMisuraConversione> unitaMisuraConversioniCache = null,
            string guid = null);
        Task<List<ConversioneUmNonPresenteObject>> VerificaConversioneAsync(List<ConversioneUmDaVerificareObject> conversioniUmDaVerificareObject);
    }
}
