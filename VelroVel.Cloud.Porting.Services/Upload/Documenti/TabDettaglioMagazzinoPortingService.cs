using System;
using VelroVel.Cloud.Core.Dto.Documenti.MovimentoMagazzinoDettaglio;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe dei movimenti di magazzino (tabDettaglioMagazzino).
    /// </summary>
    public class TabDettaglioMagazzinoPortingService : BaseUploadPortingService<MovimentoMagazzinoDettaglioDtoSave, MovimentoMagazzinoDettaglioDtoSave, MovimentoMagazzinoDettaglioDto>
    {
        public TabDettaglioMagazzinoPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDettaglioMagazzino";

        protected override string[] ChiaviTabellaDue => new[] { "IdDettaglio" };

        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.DiTestataNonNullo("MovimentoMagazzinoId", "tabTestateMagazzino"),
            DocumentiDue.RigaArticolo);

        /// <summary>
        /// La testata della riga; null se la riga non c'è più.
        /// </summary>
        public int? GetIdTestataMovimentoMagazzino(DueKeyWrapper dueKeyWrapper)
        {
            return (int?)GetRigaDue(dueKeyWrapper)?.GetValue("IdTestata", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// L'articolo della riga; null se la riga non c'è più o non ha articolo.
        /// </summary>
        public int? GetIdArticoloFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            return (int?)GetRigaDue(dueKeyWrapper)?.GetValue("IdArticolo", StringComparison.OrdinalIgnoreCase);
        }
    }
}
