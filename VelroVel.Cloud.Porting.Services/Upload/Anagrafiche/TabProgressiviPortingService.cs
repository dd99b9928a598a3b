/*
 * Maps tabProgressivi rows to cloud progressive DTOs. A row is identified by the integer
 * AnnoProgressivo together with the string keys Causale and Prefisso.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Progressivo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I progressivi dei documenti per anno, causale e prefisso (tabProgressivi); il prefisso è il bollettario.
    /// </summary>
    public class TabProgressiviPortingService : BaseUploadPortingService<ProgressivoDtoSave, ProgressivoDtoSave, ProgressivoDto>
    {
        public TabProgressiviPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabProgressivi";

        protected override string[] ChiaviTabellaDue => new[] { "AnnoProgressivo" };

        protected override string ChiaveStringTabellaDue => "Causale";

        protected override string ChiaveStringSecondTabellaDue => "Prefisso";

        /// <summary>
        /// Anno is AnnoProgressivo under a new name. SezionaleId is the IdCloud of the
        /// tabBollettari row whose Bollettario equals the prefix, and ISNULL turns it into 0 when
        /// there is no such row or its IdCloud is NULL.
        /// </summary>
        protected override string ColonneDto => "t.AnnoProgressivo AS Anno, ISNULL((SELECT IdCloud FROM tabBollettari WHERE Bollettario = t.Prefisso), 0) AS SezionaleId";
    }
}
