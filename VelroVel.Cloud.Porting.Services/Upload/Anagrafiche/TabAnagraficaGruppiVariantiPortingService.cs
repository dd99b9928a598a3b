/*
 * Maps each variant group row to its DTO, keyed by ID, with the ID as text for its code.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdottoGruppo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I gruppi delle varianti dei prodotti (tabAnagraficaGruppiVarianti).
    /// </summary>
    public class TabAnagraficaGruppiVariantiPortingService : BaseUploadPortingService<VarianteProdottoGruppoDtoSave, VarianteProdottoGruppoDtoSave, VarianteProdottoGruppoDto>
    {
        public TabAnagraficaGruppiVariantiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabAnagraficaGruppiVarianti";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// Only the code is computed here; for example, an ID of 5 gives a Codice of '5'.
        /// </summary>
        protected override string ColonneDto => "CAST(t.ID AS nvarchar(20)) AS Codice";
    }
}
