using VelroVel.Cloud.Core.Dto.Documenti.OrdineCliente;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le testate degli ordini cliente (tabTestateOrdiniCliente).
    /// </summary>
    public class TabTestateOrdiniClientePortingService : BaseUploadPortingService<OrdineClienteDtoSave, OrdineClienteDtoSave, OrdineClienteDto>
    {
        public TabTestateOrdiniClientePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestateOrdiniCliente";

        protected override string[] ChiaviTabellaDue => new[] { "IdOrdine" };

        protected override string ColonneDto => string.Join(", ",
            DocumentiDue.Causale,
            DocumentiDue.Data,
            DocumentiDue.Sezionale,
            DocumentiDue.UtenteCreazione,
            DocumentiDue.Rif("SoggettoId", "tabClienti", "IdCliente", "IdCliente"));

        /// <summary>
        /// La riga DUE dell'ordine; null se non c'è più.
        /// </summary>
        public tabTestateOrdiniCliente GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new tabTestateOrdiniCliente(), rigaDue);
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
