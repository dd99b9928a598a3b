/*
 * Maps staff rows, keyed by Id, to subject save DTOs marked as staff and linked to their staff
 * group's cloud id. It also exposes the DUE user linked to a staff row.
 */
using System;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Il personale (tabPersonale), caricato come soggetto; la riga può avere un utente di DUE.
    /// </summary>
    public class TabPersonalePortingService : BaseUploadPortingService<SoggettoDtoSave, SoggettoDtoSave, SoggettoDto>
    {
        public TabPersonalePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabPersonale";

        protected override string[] ChiaviTabellaDue => new[] { "Id" };

        /// <summary>
        /// IsPersonale is a constant true bit for every row. GruppoSoggettoId is NULL when the
        /// group has no matching row.
        /// </summary>
        protected override string ColonneDto => "CAST(t.Id AS nvarchar(20)) AS Codice, CAST(1 AS bit) AS IsPersonale, (SELECT IdCloud FROM tabPersonale_Gruppi WHERE idGruppo = t.IdGruppo) AS GruppoSoggettoId";

        public int? GetIdUtenteFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            // Returns null when the row cannot be read or has no IdUtente value; otherwise it
            // returns the DUE user id.
            return (int?)GetRigaDue(dueKeyWrapper)?.GetValue("IdUtente", StringComparison.OrdinalIgnoreCase);
        }
    }
}
