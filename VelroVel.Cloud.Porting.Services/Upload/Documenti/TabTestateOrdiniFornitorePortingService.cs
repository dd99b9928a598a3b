using VelroVel.Cloud.Core.Dto.Documenti.OrdineFornitore;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le testate degli ordini fornitore (tabTestateOrdiniFornitore).
    /// </summary>
    public class TabTestateOrdiniFornitorePortingService : BaseUploadPortingService<OrdineFornitoreDtoSave, OrdineFornitoreDtoSave, OrdineFornitoreDto>
    {
        public TabTestateOrdiniFornitorePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestateOrdiniFornitore";

        protected override string[] ChiaviTabellaDue => new[] { "IdOrdine" };

        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.Causale,
            DocumentiDue.Data,
            DocumentiDue.Sezionale,
            DocumentiDue.UtenteCreazione,
            DocumentiDue.Rif("SoggettoId", "tabClienti", "IdCliente", "IdFornitore"),
            "CAST(t.IdOrdine AS nvarchar(20)) AS Oggetto");

        /// <summary>
        /// La riga DUE dell'ordine; null se non c'è più.
        /// </summary>
        public tabTestateOrdiniFornitore GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new tabTestateOrdiniFornitore(), rigaDue);
        }

        /// <summary>
        /// Toglie l'IdCloud alla testata (la chiave è la prima di dueKeyWrapper): il prossimo caricamento la collega di nuovo.
        /// </summary>
        public void AggiornaNullIdCloudDue(DueKeyWrapper dueKeyWrapper)
        {
            AggiornaIdCloudDueToNull(dueKeyWrapper);
        }
    }
}
