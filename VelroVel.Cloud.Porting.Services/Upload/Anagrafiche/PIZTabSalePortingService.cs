/*
 * Turns rows of the PIZ_tabSale table, looked up by idSala, into position save DTOs, each paired
 * with an image DTO. The base class reads each row by its key, and ColonneDto defines the
 * projected columns. The insert mapping builds both DTOs. The update and alternative mappings all
 * reuse it, so any change to it affects all four paths.
 */
using System;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Posizione;
using VelroVel.Cloud.Porting.Services.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le sale (PIZ_tabSale), posizioni con la loro immagine. Un'immagine nuova è già legata alla sala (entità
    /// PosizioneSala, record l'IdCloud della sala).
    /// </summary>
    public class PIZTabSalePortingService : BaseUploadPortingService<PosizionePortingSave, PosizionePortingSave, PosizionePorting>
    {
        public PIZTabSalePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabSale";

        protected override string[] ChiaviTabellaDue => new[] { "idSala" };

        /// <summary>
        /// The key becomes the text code and the position type is fixed at 1, so idSala 5 gives
        /// Codice "5" and PosizioneType 1.
        /// </summary>
        protected override string ColonneDto => "CAST(t.idSala AS nvarchar(20)) AS Codice, CAST(1 AS int) AS PosizioneType";

        public override PosizionePortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, PosizionePorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // Returning null when the key has no row lets the caller skip it instead of saving an
            // empty position.
            if (rigaDue == null)
            {
                return null;
            }

            var immagineDtoSave = PIZTabCategoriePortingService.Immagine(rigaDue, entityDto?.ImmagineDto);
            // Only an image that is new to this entity and of a defined type gets linked; an
            // existing image keeps its links.
            if (entityDto?.ImmagineDto == null && immagineDtoSave.ImmagineType != ImmagineType.Non_Definita)
            {
                // Falls back to 0 if the option manager, its entity list or the PosizioneSala
                // entry is absent.
                immagineDtoSave.EntitaId = _optionManagerIdentifier?.EntitaDto?.FirstOrDefault(x => x.Codice == "PosizioneSala")?.Id ?? 0;
                // IdCloud is looked up ignoring case, and RecordId becomes 0 when the cast yields
                // null.
                immagineDtoSave.RecordId = (long?)rigaDue.GetValue("IdCloud", StringComparison.OrdinalIgnoreCase) ?? 0;
            }

            return new PosizionePortingSave
            {
                PosizioneDtoSave = FromRigaDue<PosizioneDtoSave>(rigaDue, entityDto?.PosizioneDto),
                ImmagineDtoSave = immagineDtoSave
            };
        }

        public override PosizionePortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, PosizionePorting entityDto = null)
        {
            // Updates map exactly like inserts, with the existing entity's DTOs passed through as
            // the base.
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public PosizionePortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, PosizionePorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public PosizionePortingSave FromDbToDtoUpdateAlternative(DueKeyWrapper dueKeyWrapper, PosizionePorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
