/*
 * Maps DUE tills to cloud DTOs with their warehouse's IdCloud. For a full AllTablesSql porting, an
 * empty key fills a shared list on OptionManagerIdentifier with the DTOs of every till instead of
 * returning one DTO. Any other key goes through the ordinary single-row build.
 */
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Cassa;
using VelroVel.Cloud.Porting.Services.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le casse (tabCasse). Per il porting AllTablesSql, una chiave vuota mette le casse di DUE in
    /// OptionManagerIdentifier.CasseDtoSave.
    /// </summary>
    public class TabCassePortingService : BaseUploadPortingService<CassaDtoSave, CassaDtoSave, CassaDto>
    {
        public TabCassePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabCasse";

        protected override string[] ChiaviTabellaDue => new[] { "IdCassa" };

        /// <summary>
        /// The till id, cast to text, becomes Codice, and the warehouse subquery gives NULL when no
        /// tabMagazzini row matches.
        /// </summary>
        protected override string ColonneDto => "CAST(t.IdCassa AS nvarchar(20)) AS Codice, (SELECT IdCloud FROM tabMagazzini WHERE IdMagazzino = t.IdMagazzino) AS MagazzinoId";

        public override CassaDtoSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, CassaDto entityDto = null)
        {
            // Both conditions are required: a null key outside AllTablesSql is not handled here
            // and goes on to the single-row build.
            if (dueKeyWrapper.IntKeys == null && dueKeyWrapper.CloudPortingType == CloudPortingType.AllTablesSql)
            {
                // An existing list is reused, so each bulk call adds to it rather than replacing
                // it.
                _optionManagerIdentifier.CasseDtoSave = _optionManagerIdentifier.CasseDtoSave ?? new List<CassaDtoSave>();
                // base.FromDbToDtoInsert skips this override, so no id can re-enter the bulk
                // branch. Nulls are dropped for ids whose row cannot be read.
                _optionManagerIdentifier.CasseDtoSave.AddRange(GetAllId(null).Select(x => base.FromDbToDtoInsert(x)).Where(x => x != null));
                // The caller gets null here; the tills are only in
                // _optionManagerIdentifier.CasseDtoSave.
                return null;
            }

            return base.FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
