/*
 * Describes tabDettaglioOrdiniFornitore rows, keyed by idOrdine and idRiga, for upload as
 * supplier-order line DTOs, and lets callers read a row's article or check that its order header
 * still exists.
 */
using System;
using VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitoreDettaglio;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe degli ordini fornitore (tabDettaglioOrdiniFornitore), per ordine e riga.
    /// </summary>
    public class TabDettaglioOrdiniFornitorePortingService : BaseUploadPortingService<OrdineFornitoreDettaglioDtoSave, OrdineFornitoreDettaglioDtoSave, OrdineFornitoreDettaglioDto>
    {
        public TabDettaglioOrdiniFornitorePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDettaglioOrdiniFornitore";

        protected override string[] ChiaviTabellaDue => new[] { "idOrdine", "idRiga" };

        /// <summary>
        /// OrdineFornitoreId uses Rif without a 0 fallback, so a missing header or IdCloud leaves
        /// it NULL. ProdottoId is found only when the article and all three variants match.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.Rif("OrdineFornitoreId", "tabTestateOrdiniFornitore", "IdOrdine", "idOrdine"),
            DocumentiDue.RigaArticolo);

        /// <summary>
        /// L'articolo della riga; null se la riga non c'è più o non ha articolo.
        /// </summary>
        public int? GetIdArticoloFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            return (int?)GetRigaDue(dueKeyWrapper)?.GetValue("IdArticolo", StringComparison.OrdinalIgnoreCase);
        }

        public bool IsEsisteTestataOrdineFornitore(DueKeyWrapper dueKeyWrapper)
        {
            // Only IntKeys[0], read as IdOrdine, is used; the COUNT(*) converted to int must
            // exceed 0 for true.
            return Convert.ToInt32(EseguiDue("SELECT COUNT(*) FROM tabTestateOrdiniFornitore WHERE IdOrdine = @Id", new { Id = dueKeyWrapper.IntKeys[0] })) > 0;
        }
    }
}
