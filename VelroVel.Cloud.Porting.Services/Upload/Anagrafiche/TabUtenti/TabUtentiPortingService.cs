/*
 * Maps tabUtenti rows, keyed by IDUtente, to a pair of cloud DTOs: the user and the subject that
 * stands for it. Both halves are built from the same row, and an update builds exactly what an
 * insert does.
 */
using VelroVel.Cloud.Core.Dto.Abilitazione.Utente;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabUtenti
{
    /// <summary>
    /// Gli utenti (tabUtenti), con il soggetto utente che li rappresenta nel cloud.
    /// </summary>
    public class TabUtentiPortingService : BaseUploadPortingService<UtenteDtoSaveObject, UtenteDtoSaveObject, UtenteDtoObject>
    {
        public TabUtentiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabUtenti";

        protected override string[] ChiaviTabellaDue => new[] { "IDUtente" };

        /// <summary>
        /// Codice is IDUtente as text. IsUtente is a constant bit 1, so every row carries it for
        /// the subject half to pick up.
        /// </summary>
        protected override string ColonneDto => "CAST(t.IDUtente AS nvarchar(20)) AS Codice, CAST(1 AS bit) AS IsUtente";

        /// <summary>
        /// Returns null when no row has the key. Otherwise it fills both halves from that single
        /// row, giving each the matching part of entityDto, or null when entityDto itself is null.
        /// </summary>
        public override UtenteDtoSaveObject FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, UtenteDtoObject entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : new UtenteDtoSaveObject
            {
                UtenteDtoSave = FromRigaDue<UtenteDtoSave>(rigaDue, entityDto?.UtenteDto),
                SoggettoDtoSave = FromRigaDue<SoggettoDtoSave>(rigaDue, entityDto?.SoggettoDto)
            };
        }

        /// <summary>
        /// Delegates to the insert path, so inserts and updates produce the same wrapper.
        /// </summary>
        public override UtenteDtoSaveObject FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, UtenteDtoObject entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
