using System;
using VelroVel.Cloud.Core.Dto.Documenti.RicevutaDettaglio;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe delle ricevute (tabDettaglioRicevute).
    /// </summary>
    public class TabDettaglioRicevutePortingService : BaseUploadPortingService<RicevutaDettaglioDtoSave, RicevutaDettaglioDtoSave, RicevutaDettaglioDto>
    {
        public TabDettaglioRicevutePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDettaglioRicevute";

        protected override string[] ChiaviTabellaDue => new[] { "IdDettaglio" };

        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.DiTestata("RicevutaId", "tabTestateRicevute"),
            DocumentiDue.RigaVendita("Barcode"));

        /// <summary>
        /// La testata della riga; null se la riga non c'è più.
        /// </summary>
        public int? GetIdTestataRicevuta(DueKeyWrapper dueKeyWrapper)
        {
            return (int?)GetRigaDue(dueKeyWrapper)?.GetValue("IdTestata", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// La riga DUE; null se non c'è più.
        /// </summary>
        public tabDettaglioRicevute GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new tabDettaglioRicevute(), rigaDue);
        }
    }
}
