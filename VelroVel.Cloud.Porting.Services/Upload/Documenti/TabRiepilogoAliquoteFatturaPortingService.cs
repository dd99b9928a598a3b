/*
 * Maps the VAT summary rows of invoices to FatturaCastellettoImposta DTOs. A row is identified by
 * the int key idTestata together with the string key CodiceIva, giving one row per invoice and VAT
 * code.
 */
using VelroVel.Cloud.Core.Dto.Documenti.FatturaCastellettoImposta;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Il riepilogo delle aliquote delle fatture (tabRiepilogoAliquoteFattura), per testata e codice IVA.
    /// </summary>
    public class TabRiepilogoAliquoteFatturaPortingService : BaseUploadPortingService<FatturaCastellettoImpostaDtoSave, FatturaCastellettoImpostaDtoSave, FatturaCastellettoImpostaDto>
    {
        public TabRiepilogoAliquoteFatturaPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabRiepilogoAliquoteFattura";

        protected override string[] ChiaviTabellaDue => new[] { "idTestata" };

        protected override string ChiaveStringTabellaDue => "CodiceIva";

        /// <summary>
        /// Both references are required. FatturaId matches tabTestateFatture on idTestata, and
        /// ImpostaId matches tabAliquoteIva.Codice to the row's CodiceIva.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.RifNonNullo("FatturaId", "tabTestateFatture", "idTestata", "idTestata"),
            DocumentiDue.RifNonNullo("ImpostaId", "tabAliquoteIva", "Codice", "CodiceIva"));
    }
}
