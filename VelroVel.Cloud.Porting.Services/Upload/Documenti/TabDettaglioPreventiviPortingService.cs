using System;
using VelroVel.Cloud.Core.Dto.Documenti.PreventivoDettaglio;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe dei preventivi (tabDettaglioPreventivi).
    /// </summary>
    public class TabDettaglioPreventiviPortingService : BaseUploadPortingService<PreventivoDettaglioDtoSave, PreventivoDettaglioDtoSave, PreventivoDettaglioDto>
    {
        public TabDettaglioPreventiviPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDettaglioPreventivi";

        protected override string[] ChiaviTabellaDue => new[] { "IdDettaglio" };

        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.DiTestata("PreventivoId", "tabTestatePreventivi"),
            DocumentiDue.RigaArticolo);

        /// <summary>
        /// L'articolo della riga; null se la riga non c'è più o non ha articolo.
        /// </summary>
        public int? GetIdArticoloFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            return (int?)GetRigaDue(dueKeyWrapper)?.GetValue("IdArticolo", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// La testata della riga; null se la riga non c'è più.
        /// </summary>
        public int? GetIdTestataPreventivo(DueKeyWrapper dueKeyWrapper)
        {
            return (int?)GetRigaDue(dueKeyWrapper)?.GetValue("IdTestata", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// La riga DUE; null se non c'è più.
        /// </summary>
        public tabDettaglioPreventivi GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new tabDettaglioPreventivi(), rigaDue);
        }
    }
}
