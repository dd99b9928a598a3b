/*
 * Converts a cloud ArticoloDto into DUE column values, keyed by IdArticolo, for
 * BaseDownloadPortingService. The category, reparto and conversion DTOs are passed once to the
 * constructor, so every DTO converted by one instance gets the same related values.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Reparto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraConversione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Download.Anagrafiche
{
    /// <summary>
    /// Gli articoli retail scaricati in tabArticoli, con la categoria, il reparto (famiglia) e il coefficiente di
    /// conversione tra le unità dell'articolo letti dal cloud prima.
    /// </summary>
    public class ArticoloPortingService : BaseDownloadPortingService<ArticoloDto>
    {
        /// <summary>
        /// Each of these is optional and may be null; FromDtoToDb then passes a null cloud Id or
        /// leaves the coefficient out.
        /// </summary>
        private readonly UnitaMisuraConversioneDto _unitaMisuraConversioneDto;
        private readonly CategoriaDto _categoriaDto;
        private readonly RepartoDto _repartoDto;

        public ArticoloPortingService(OptionManagerIdentifier optionManagerIdentifier, string tabellaDue, UnitaMisuraConversioneDto unitaMisuraConversioneDto = null, CategoriaDto categoriaDto = null, RepartoDto repartoDto = null)
            : base(optionManagerIdentifier, tabellaDue)
        {
            _unitaMisuraConversioneDto = unitaMisuraConversioneDto;
            _categoriaDto = categoriaDto;
            _repartoDto = repartoDto;
        }

        protected override string ChiaveTabellaDue => "IdArticolo";

        protected override Dictionary<string, object> FromDtoToDb(ArticoloDto entityDto)
        {
            var colonne = new Dictionary<string, object>
            {
                ["Codice"] = entityDto.Codice,
                ["Descrizione"] = entityDto.Descrizione,
                ["idCategoria"] = GetChiaveDue("tabCategorie", "idCategoria", _categoriaDto?.Id),
                ["IdFamiglia"] = GetChiaveDue("TabFamiglie", "IdFamiglia", _repartoDto?.Id)
            };
            // Without a conversion DTO, the column is left out of the dictionary rather than set
            // to null.
            if (_unitaMisuraConversioneDto != null)
            {
                colonne["CoefficienteMoltiplicativo"] = _unitaMisuraConversioneDto.CoefficienteMoltiplicativo;
            }

            return colonne;
        }
    }
}
