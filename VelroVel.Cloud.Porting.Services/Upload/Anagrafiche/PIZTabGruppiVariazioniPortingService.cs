/*
 * Uploads the variation groups as category groups paired with a graphic object, both built from
 * the same DUE row keyed on id. Every conversion method funnels into FromDbToDtoInsert.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I gruppi di variazioni (PIZ_tabGruppiVariazioni), gruppi di categorie delle variazioni, con il loro oggetto grafico.
    /// </summary>
    public class PIZTabGruppiVariazioniPortingService : BaseUploadPortingService<CategoriaGruppoPortingSave, CategoriaGruppoPortingSave, CategoriaGruppoPorting>
    {
        public PIZTabGruppiVariazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabGruppiVariazioni";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// NaturaCategoriaType 3 sets these groups apart from the dish category groups, which
        /// PIZTabGruppiCategoriePortingService saves with 2 in the same category-group DTO.
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice, CAST(3 AS int) AS NaturaCategoriaType";

        /// <summary>
        /// Returns null when the key has no DUE row. Otherwise each half is filled from the row
        /// over the matching half of entityDto, or from the row alone when entityDto is null.
        /// </summary>
        public override CategoriaGruppoPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, CategoriaGruppoPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : new CategoriaGruppoPortingSave
            {
                CategoriaGruppoDtoSave = FromRigaDue<CategoriaGruppoDtoSave>(rigaDue, entityDto?.CategoriaGruppoDto),
                OggettoGraficoDtoSave = FromRigaDue<OggettoGraficoDtoSave>(rigaDue, entityDto?.OggettoGraficoDto)
            };
        }

        /// <summary>
        /// Update reuses the insert mapping, so an existing group is rebuilt from the row over its
        /// cloud values.
        /// </summary>
        public override CategoriaGruppoPortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, CategoriaGruppoPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public CategoriaGruppoPortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, CategoriaGruppoPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public CategoriaGruppoPortingSave FromDbToDtoUpdateAlternative(DueKeyWrapper dueKeyWrapper, CategoriaGruppoPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
