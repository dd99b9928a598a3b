/*
 * Uploads the table states as a state DTO plus a graphic object, both built from the same DUE row
 * keyed on idStato, whose text form is the Codice. All four conversion methods end in
 * FromDbToDtoInsert, so updates and inserts yield the same pair.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using VelroVel.Cloud.Core.Dto.Anagrafiche.StatoTavolo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Gli stati dei tavoli (PIZ_tabColoreStatiTavolo), con il loro oggetto grafico, che ne porta i colori.
    /// </summary>
    public class PIZTabColoreStatiTavoloPortingService : BaseUploadPortingService<StatoTavoloDtoSaves, StatoTavoloDtoSaves, StatoTavoloDtos>
    {
        public PIZTabColoreStatiTavoloPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabColoreStatiTavolo";

        protected override string[] ChiaviTabellaDue => new[] { "idStato" };

        protected override string ColonneDto => "CAST(t.idStato AS nvarchar(20)) AS Codice";

        /// <summary>
        /// No DUE row for the key gives null. Otherwise each part is filled from the row over its
        /// cloud counterpart, and when entityDto is null both parts are built from the row alone.
        /// </summary>
        public override StatoTavoloDtoSaves FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, StatoTavoloDtos entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : new StatoTavoloDtoSaves
            {
                StatoTavoloDtoSave = FromRigaDue<StatoTavoloDtoSave>(rigaDue, entityDto?.StatoTavoloDto),
                OggettoGraficoDtoSave = FromRigaDue<OggettoGraficoDtoSave>(rigaDue, entityDto?.OggettoGraficoDto)
            };
        }

        public override StatoTavoloDtoSaves FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, StatoTavoloDtos entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        /// <summary>
        /// Alias of FromDbToDtoInsert under the Data name.
        /// </summary>
        public StatoTavoloDtoSaves FromDbToDtoInsertData(DueKeyWrapper dueKeyWrapper, StatoTavoloDtos entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        /// <summary>
        /// Also the insert path; unlike its sibling, entityDto is required here.
        /// </summary>
        public StatoTavoloDtoSaves FromDbToDtoUpdateData(DueKeyWrapper dueKeyWrapper, StatoTavoloDtos entityDto)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
