/*
 * Converts a cloud RepartoDto into the Codice and Descrizione columns of TabFamiglie for
 * BaseDownloadPortingService.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Reparto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Download.Anagrafiche
{
    /// <summary>
    /// I reparti scaricati nelle famiglie di DUE (TabFamiglie).
    /// </summary>
    public class RepartoPortingService : BaseDownloadPortingService<RepartoDto>
    {
        public RepartoPortingService(OptionManagerIdentifier optionManagerIdentifier, string tabellaDue) : base(optionManagerIdentifier, tabellaDue)
        {
        }

        /// <summary>
        /// IdFamiglia is the same column that ArticoloPortingService fills through GetChiaveDue
        /// from a reparto's cloud Id.
        /// </summary>
        protected override string ChiaveTabellaDue => "IdFamiglia";

        protected override Dictionary<string, object> FromDtoToDb(RepartoDto entityDto)
        {
            // Maps only the two text columns; the key column comes from ChiaveTabellaDue.
            return new Dictionary<string, object> { ["Codice"] = entityDto.Codice, ["Descrizione"] = entityDto.Descrizione };
        }
    }
}
