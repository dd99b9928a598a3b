/*
 * Maps tabStati rows, keyed by the integer IdStato, to cloud state DTOs.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Stato;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Gli stati (tabStati).
    /// </summary>
    public class TabStatiPortingService : BaseUploadPortingService<StatoDtoSave, StatoDtoSave, StatoDto>
    {
        public TabStatiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabStati";

        protected override string[] ChiaviTabellaDue => new[] { "IdStato" };

        /// <summary>
        /// Codice is IdStato as text. tabProvince reads the IdCloud of these rows to fill its
        /// StatoId.
        /// </summary>
        protected override string ColonneDto => "CAST(t.IdStato AS nvarchar(20)) AS Codice";
    }
}
