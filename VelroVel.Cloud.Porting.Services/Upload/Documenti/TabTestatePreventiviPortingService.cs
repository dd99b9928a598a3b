/*
 * Maps tabTestatePreventivi rows, keyed by idTestata, to quote DTOs. It also returns the raw
 * record and lists the ids of the quote's detail rows in tabDettaglioPreventivi.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Documenti.Preventivo;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le testate dei preventivi (tabTestatePreventivi), con le loro righe.
    /// </summary>
    public class TabTestatePreventiviPortingService : BaseUploadPortingService<PreventivoDtoSave, PreventivoDtoSave, PreventivoDto>
    {
        public TabTestatePreventiviPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestatePreventivi";

        protected override string[] ChiaviTabellaDue => new[] { "idTestata" };

        /// <summary>
        /// Only the shared testata columns; quotes have no sale-specific columns here.
        /// </summary>
        protected override string ColonneDto => DocumentiDue.Testata;

        /// <summary>
        /// La riga DUE del preventivo; null se non c'è più.
        /// </summary>
        public tabTestatePreventivi GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // Returns null when the row no longer exists; otherwise Popola fills a fresh record
            // from it.
            return rigaDue == null ? null : Popola(new tabTestatePreventivi(), rigaDue);
        }

        public List<int> GetIdTabDettaglioPreventiviFromIdTestata(DueKeyWrapper dueKeyWrapper)
        {
            // Uses the first key of the wrapper as the testata id.
            return LeggiColonnaDue<int>("SELECT IdDettaglio FROM tabDettaglioPreventivi WHERE IdTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }
    }
}
