/*
 * Maps tabZone rows, keyed by the integer IdZona, to cloud zone DTOs that carry their warehouse.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Zona;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le zone (tabZone), con il loro magazzino.
    /// </summary>
    public class TabZonePortingService : BaseUploadPortingService<ZonaDtoSave, ZonaDtoSave, ZonaDto>
    {
        public TabZonePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabZone";

        protected override string[] ChiaviTabellaDue => new[] { "IdZona" };

        /// <summary>
        /// Codice is IdZona as text. MagazzinoId is the IdCloud of the matching tabMagazzini row,
        /// and it is NULL when there is none.
        /// </summary>
        protected override string ColonneDto => "CAST(t.IdZona AS nvarchar(20)) AS Codice, (SELECT IdCloud FROM tabMagazzini WHERE IdMagazzino = t.IdMagazzino) AS MagazzinoId";
    }
}
