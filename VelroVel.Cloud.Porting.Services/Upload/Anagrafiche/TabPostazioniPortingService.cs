/*
 * Maps workstation rows, keyed by ID, to save DTOs with a text code and the cloud ids of their
 * warehouse and cash register.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Postazione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le postazioni (tabPostazioni).
    /// </summary>
    public class TabPostazioniPortingService : BaseUploadPortingService<PostazioneDtoSave, PostazioneDtoSave, PostazioneDto>
    {
        public TabPostazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabPostazioni";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// The warehouse and cash register subqueries have no ISNULL, so a missing link gives NULL.
        /// </summary>
        protected override string ColonneDto => "CAST(t.ID AS nvarchar(20)) AS Codice, (SELECT IdCloud FROM tabMagazzini WHERE IdMagazzino = t.IdMagazzino) AS MagazzinoId, (SELECT IdCloud FROM tabCasse WHERE IdCassa = t.IdCassa) AS CassaId";
    }
}
