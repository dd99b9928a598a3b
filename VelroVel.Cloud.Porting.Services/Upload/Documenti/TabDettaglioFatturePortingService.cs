using System;
using VelroVel.Cloud.Core.Dto.Documenti.FatturaDettaglio;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe delle fatture (tabDettaglioFatture).
    /// </summary>
    public class TabDettaglioFatturePortingService : BaseUploadPortingService<FatturaDettaglioDtoSave, FatturaDettaglioDtoSave, FatturaDettaglioDto>
    {
        public TabDettaglioFatturePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDettaglioFatture";

        protected override string[] ChiaviTabellaDue => new[] { "IdDettaglio" };

        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.DiTestata("FatturaId", "tabTestateFatture"),
            DocumentiDue.RigaVendita("BarCode"));

        /// <summary>
        /// La testata della riga; null se la riga non c'è più.
        /// </summary>
        public int? GetIdTestataFattura(DueKeyWrapper dueKeyWrapper)
        {
            return (int?)GetRigaDue(dueKeyWrapper)?.GetValue("IdTestata", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// La riga DUE; null se non c'è più.
        /// </summary>
        public tabDettaglioFatture GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new tabDettaglioFatture(), rigaDue);
        }
    }
}
