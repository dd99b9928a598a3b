/*
 * Maps tabRegistrazioneTestate rows, keyed by id, to cloud DTOs for the headers of closing
 * registrations.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.RegistrazioneTestata;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le testate delle registrazioni di chiusura (tabRegistrazioneTestate), con magazzino e cassa.
    /// </summary>
    public class TabRegistrazioneTestatePortingService : BaseUploadPortingService<RegistrazioneTestataDtoSave, RegistrazioneTestataDtoSave, RegistrazioneTestataDto>
    {
        public TabRegistrazioneTestatePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabRegistrazioneTestate";

        protected override string[] ChiaviTabellaDue => new[] { "id" };

        /// <summary>
        /// Codice is id as text. MagazzinoId and CassaId are the IdCloud of the matching
        /// tabMagazzini and tabCasse rows, and each is left NULL when its subquery finds nothing,
        /// since neither is wrapped in ISNULL.
        /// </summary>
        protected override string ColonneDto => "CAST(t.id AS nvarchar(20)) AS Codice, (SELECT IdCloud FROM tabMagazzini WHERE IdMagazzino = t.IdMagazzino) AS MagazzinoId, (SELECT IdCloud FROM tabCasse WHERE IdCassa = t.IdCassa) AS CassaId";
    }
}
