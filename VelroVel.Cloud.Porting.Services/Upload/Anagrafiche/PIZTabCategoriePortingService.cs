using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le categorie delle pietanze (PIZ_tabCategorie), categorie retail con i dati della ristorazione, le immagini, un
    /// oggetto grafico per tipo di dispositivo e i prezzi massimi. Dà anche le parti comuni alle anagrafiche della
    /// ristorazione che hanno oggetti grafici, immagini e prezzi.
    /// </summary>
    public class PIZTabCategoriePortingService : BaseUploadPortingService<CategoriaPortingSave, CategoriaPortingSave, CategoriaPorting>
    {
        public PIZTabCategoriePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabCategorie";

        protected override string[] ChiaviTabellaDue => new[] { "idCategoria" };

        protected override string ColonneDto => "CAST(t.idCategoria AS nvarchar(20)) AS Codice, CAST(2 AS int) AS NaturaCategoriaType, (SELECT IdCloud FROM PIZ_tabGruppiCategorie WHERE id = t.idGruppoCategoria) AS CategoriaGruppoId";

        public override CategoriaPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, CategoriaPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : new CategoriaPortingSave
            {
                CategoriaDtoSave = FromRigaDue<CategoriaDtoSave>(rigaDue, entityDto?.CategoriaDto),
                CategoriaRistorazioneDtoSave = FromRigaDue<CategoriaRistorazioneDtoSave>(rigaDue, entityDto?.CategoriaRistorazioneDto),
                ImmagineDtoSave = Immagine(rigaDue, entityDto?.ImmagineDto),
                ImmagineTotemDtoSave = Immagine(rigaDue, entityDto?.ImmagineTotemDto),
                OggettiGraficiDtoSave = OggettiGrafici(rigaDue, entityDto?.OggettiGraficiDto),
                PrezziDue = PrezziDue(rigaDue)
            };
        }

        public override CategoriaPortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, CategoriaPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public CategoriaPortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, CategoriaPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public CategoriaPortingSave FromDbToDtoUpdateAlternative(DueKeyWrapper dueKeyWrapper, CategoriaPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        #region Parti comuni della ristorazione
        /// <summary>
        /// L'immagine della riga, sopra quella del cloud. Senza immagine nel cloud, è un'immagine di copertina quando la
        /// riga ne ha una; altrimenti resta vuota (entità 0, record 0, tipo non definito) e il rest service la salta.
        /// </summary>
        internal static ImmagineDtoSave Immagine(JObject rigaDue, ImmagineDto immagineDto)
        {
            var immagine = FromRigaDue<ImmagineDtoSave>(rigaDue, immagineDto);
            if (immagineDto == null && !string.IsNullOrEmpty(immagine.Base64ImageUpload))
            {
                immagine.ImmagineType = ImmagineType.ImmagineCopertina;
            }

            return immagine;
        }

        /// <summary>
        /// Un oggetto grafico per tipo di dispositivo, dai valori della riga sopra quello del cloud dello stesso tipo.
        /// </summary>
        internal static List<OggettoGraficoDtoSave> OggettiGrafici(JObject rigaDue, IEnumerable<OggettoGraficoDto> oggettiGraficiDto)
        {
            return Enum.GetValues(typeof(DispositivoType)).Cast<DispositivoType>().Select(dispositivoType =>
            {
                var oggettoGrafico = FromRigaDue<OggettoGraficoDtoSave>(rigaDue, oggettiGraficiDto?.FirstOrDefault(x => x.DispositivoType == dispositivoType));
                oggettoGrafico.DispositivoType = dispositivoType;
                return oggettoGrafico;
            }).ToList();
        }

        /// <summary>
        /// I prezzi di DUE: quello della riga, quando nomina un listino.
        /// </summary>
        internal static List<AddListinoDettaglioPrezzoObject> PrezziDue(params JObject[] righeDue)
        {
            return righeDue.Select(x => FromRigaDue<AddListinoDettaglioPrezzoObject>(x)).Where(x => x.ListinoId != 0).ToList();
        }
        #endregion
    }
}
