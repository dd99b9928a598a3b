/*
 * Turns one tabArticoli row into the three cloud DTOs of an article (base, retail and restaurant),
 * all read from the same row. The SQL in ColonneDto replaces each foreign key of the article with
 * the IdCloud of the row it points to. Insert, update and both alternative builds run the same
 * code, so every operation sends the same payload. The image is always an empty object and the
 * unit conversions are always an empty list.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRetail;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraConversione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabArticoli
{
    /// <summary>
    /// Gli articoli (tabArticoli), con i loro dati retail e di ristorazione. DUE non mostra un'immagine né conversioni
    /// di unità di misura dell'articolo: l'immagine resta vuota (il rest service non la manda) e le conversioni sono
    /// nessuna; le immagini dei prodotti sono di tabImmaginiProdotti.
    /// </summary>
    public class TabArticoliPortingService : BaseUploadPortingService<ArticoloPortingSave, ArticoloPortingSave, ArticoloPorting>
    {
        public TabArticoliPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabArticoli";

        protected override string[] ChiaviTabellaDue => new[] { "IdArticolo" };

        /// <summary>
        /// Each subquery replaces a DUE foreign key with the IdCloud of the row it refers to.
        /// Without a match it yields NULL: an IdProduttore missing from tabProduttori gives a NULL
        /// ProduttoreId. Families become RepartoId, VAT codes become ImpostaId and units become
        /// UnitaMisuraVenditaId.
        /// </summary>
        protected override string ColonneDto => "CAST(t.IdArticolo AS nvarchar(20)) AS Codice, " +
                                                "(SELECT IdCloud FROM TabFamiglie WHERE IdFamiglia = t.IdFamiglia) AS RepartoId, " +
                                                "(SELECT IdCloud FROM tabCategorie WHERE idCategoria = t.idCategoria) AS CategoriaId, " +
                                                "(SELECT IdCloud FROM tabProduttori WHERE IdProduttore = t.IdProduttore) AS ProduttoreId, " +
                                                "(SELECT IdCloud FROM tabAliquoteIva WHERE Codice = t.CodiceIva) AS ImpostaId, " +
                                                "(SELECT IdCloud FROM tabUM WHERE UM = t.UM) AS UnitaMisuraVenditaId";

        public override ArticoloPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            // A missing row makes the method return null rather than a partly filled object.
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // When entityDto is given, its matching part is passed as the base of each DTO; with
            // no entityDto, each part is built from the row alone.
            return rigaDue == null ? null : new ArticoloPortingSave
            {
                ArticoloDtoSave = FromRigaDue<ArticoloDtoSave>(rigaDue, entityDto?.ArticoloDto),
                ArticoloRetailDtoSave = FromRigaDue<ArticoloRetailDtoSave>(rigaDue, entityDto?.ArticoloRetailDto),
                ArticoloRistorazioneDtoSave = FromRigaDue<ArticoloRistorazioneDtoSave>(rigaDue, entityDto?.ArticoloRistorazioneDto),
                ImmagineDtoSave = new ImmagineDtoSave(),
                UnitaMisuraConversioni = new List<UnitaMisuraConversioneDtoSave>()
            };
        }

        /// <summary>
        /// Update has no logic of its own: it returns exactly what the insert build produces for
        /// the same key.
        /// </summary>
        public override ArticoloPortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        /// <summary>
        /// Both alternative builds also delegate to FromDbToDtoInsert, so changing the insert path
        /// changes all four.
        /// </summary>
        public ArticoloPortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public ArticoloPortingSave FromDbToDtoUpdateAlternative(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
