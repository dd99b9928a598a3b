/*
 * Converts a cloud CategoriaDto into the Codice and Descrizione columns of tabCategorie for
 * BaseDownloadPortingService.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Download.Anagrafiche
{
    /// <summary>
    /// Le categorie retail scaricate in tabCategorie.
    /// </summary>
    public class CategoriaPortingService : BaseDownloadPortingService<CategoriaDto>
    {
        public CategoriaPortingService(OptionManagerIdentifier optionManagerIdentifier, string tabellaDue) : base(optionManagerIdentifier, tabellaDue)
        {
        }

        /// <summary>
        /// Uses the same column name, idCategoria, that ArticoloPortingService resolves through
        /// GetChiaveDue for an article's category.
        /// </summary>
        protected override string ChiaveTabellaDue => "idCategoria";

        protected override Dictionary<string, object> FromDtoToDb(CategoriaDto entityDto)
        {
            // The key column is named by ChiaveTabellaDue and is not placed in the dictionary.
            return new Dictionary<string, object> { ["Codice"] = entityDto.Codice, ["Descrizione"] = entityDto.Descrizione };
        }
    }
}
