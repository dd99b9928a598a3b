/*
 * Maps each delivery address row to an address DTO, keyed by idIndirizzo, with the id as its code
 * and the town, province, country and zone turned into their cloud ids.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Indirizzario;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// L'indirizzario delle consegne (PIZ_tabIndirizzi).
    /// </summary>
    public class PIZTabIndirizziPortingService : BaseUploadPortingService<IndirizzarioDtoSave, IndirizzarioDtoSave, IndirizzarioDto>
    {
        public PIZTabIndirizziPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabIndirizzi";

        protected override string[] ChiaviTabellaDue => new[] { "idIndirizzo" };

        /// <summary>
        /// No lookup here has ISNULL, so a reference whose row is missing or has no IdCloud yields
        /// NULL. For example, an IdZona of 4 with no row in tabZone gives a ZonaId of NULL.
        /// </summary>
        protected override string ColonneDto => "CAST(t.idIndirizzo AS nvarchar(20)) AS Codice, (SELECT IdCloud FROM tabComuni WHERE id = t.IdComune) AS ComuneId, (SELECT IdCloud FROM tabProvince WHERE id = t.IdProvincia) AS ProvinciaId, (SELECT IdCloud FROM tabStati WHERE IdStato = t.IdStato) AS StatoId, (SELECT IdCloud FROM tabZone WHERE IdZona = t.IdZona) AS ZonaId";
    }
}
