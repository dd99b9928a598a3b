/*
 * Describes tabDettaglioOrdiniCliente rows, keyed by order and row, for upload as customer-order
 * line DTOs, and answers two lookups: the row's article and whether its order header is still
 * present.
 */
using System;
using VelroVel.Cloud.Core.Dto.Documenti.OrdineClienteDettaglio;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le righe degli ordini cliente (tabDettaglioOrdiniCliente), per ordine e riga.
    /// </summary>
    public class TabDettaglioOrdiniClientePortingService : BaseUploadPortingService<OrdineClienteDettaglioDtoSave, OrdineClienteDettaglioDtoSave, OrdineClienteDettaglioDto>
    {
        public TabDettaglioOrdiniClientePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDettaglioOrdiniCliente";

        protected override string[] ChiaviTabellaDue => new[] { "idOrdine", "idRiga" };

        /// <summary>
        /// Uses plain Rif, so OrdineClienteId is NULL, not 0, when the header is missing or has no
        /// IdCloud.
        /// </summary>
        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.Rif("OrdineClienteId", "tabTestateOrdiniCliente", "IdOrdine", "idOrdine"),
            DocumentiDue.RigaArticolo);

        /// <summary>
        /// L'articolo della riga; null se la riga non c'è più o non ha articolo.
        /// </summary>
        public int? GetIdArticoloFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            return (int?)GetRigaDue(dueKeyWrapper)?.GetValue("IdArticolo", StringComparison.OrdinalIgnoreCase);
        }

        public bool IsEsisteTestataOrdineCliente(DueKeyWrapper dueKeyWrapper)
        {
            // IntKeys[0] is taken as the IdOrdine. The header exists when the COUNT returned by
            // EseguiDue is above 0, so a count of 1 gives true and 0 gives false.
            return Convert.ToInt32(EseguiDue("SELECT COUNT(*) FROM tabTestateOrdiniCliente WHERE IdOrdine = @Id", new { Id = dueKeyWrapper.IntKeys[0] })) > 0;
        }
    }
}
