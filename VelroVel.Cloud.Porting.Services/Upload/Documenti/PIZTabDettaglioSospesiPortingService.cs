/*
 * Describes the Piz_tabDettaglioSospesi rows, keyed by IdDettaglio, as suspended-bill line DTOs,
 * building their columns from the shared DocumentiDue expressions.
 */
using VelroVel.Cloud.Core.Dto.Documenti.SospesoDettaglio;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe dei conti sospesi (Piz_tabDettaglioSospesi).
    /// </summary>
    public class PIZTabDettaglioSospesiPortingService : BaseUploadPortingService<SospesoDettaglioDtoSave, SospesoDettaglioDtoSave, SospesoDettaglioDto>
    {
        public PIZTabDettaglioSospesiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "Piz_tabDettaglioSospesi";

        protected override string[] ChiaviTabellaDue => new[] { "IdDettaglio" };

        /// <summary>
        /// SospesoId falls back to 0 when the header or its IdCloud is missing. ProdottoId takes
        /// the article variant's IdCloud, or else the dish's IdCloudProdotto.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.DiTestataNonNullo("SospesoId", "Piz_tabTestateSospesi"),
            DocumentiDue.RigaVendita("Barcode"));
    }
}
