/*
 * Sets up the upload base for the tabTipoPagamenti table, keyed by IdPagamento. It also overrides
 * how a row is turned into the object to save, so that each payment type goes out together with
 * its links to collection modes. FromDbToDtoInsert reads the row, then the cloud ids of the
 * ModalitaIncasso rows that point to it, and builds one link per id. FromDbToDtoUpdate returns
 * that same result.
 */
using System.Linq;
using VelroVel.Cloud.Core.Dto.Pagamenti.Pagamento;
using VelroVel.Cloud.Core.Dto.Pagamenti.PagamentoModalitaIncasso;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Pagamenti
{
    /// <summary>
    /// I tipi di pagamento (tabTipoPagamenti), con i legami alle modalità di incasso (ModalitaIncasso) del tipo, nel
    /// loro ordine; i legami portano la chiave di raccordo del pagamento, con cui il rest service li cancella.
    /// </summary>
    public class TabTipoPagamentiPortingService : BaseUploadPortingService<TabTipoPagamentiPortingSaveObject, TabTipoPagamentiPortingSaveObject, PagamentoDto>
    {
        public TabTipoPagamentiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTipoPagamenti";

        protected override string[] ChiaviTabellaDue => new[] { "IdPagamento" };

        protected override string ColonneDto => "CAST(t.IdPagamento AS nvarchar(20)) AS Codice";

        public override TabTipoPagamentiPortingSaveObject FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, PagamentoDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // A missing row gives null before the ModalitaIncasso query runs.
            if (rigaDue == null)
            {
                return null;
            }

            // Only ModalitaIncasso rows that already have an IdCloud are taken. Ordering by Id
            // fixes their sequence, so the link built from the i-th id (counting from zero) gets
            // Priorita i + 1; three rows give priorities 1, 2 and 3.
            var modalitaIncassoIds = LeggiColonnaDue<long>("SELECT IdCloud FROM ModalitaIncasso WHERE IdTipoPagamento = @IdPagamento AND IdCloud IS NOT NULL ORDER BY Id", new { IdPagamento = dueKeyWrapper.IntKeys[0] });
            // Every link copies the ChiaveRaccordo of the same tabTipoPagamenti row. A payment
            // type with no matching ModalitaIncasso rows gets an empty list of links.
            return new TabTipoPagamentiPortingSaveObject
            {
                PagamentoDtoSave = FromRigaDue<PagamentoDtoSave>(rigaDue, entityDto),
                PagamentoModalitaIncassoDtoSave = modalitaIncassoIds.Select((modalitaIncassoId, i) => new PagamentoModalitaIncassoDtoSave
                {
                    ModalitaIncassoId = modalitaIncassoId,
                    Priorita = i + 1,
                    ChiaveRaccordo = (string)rigaDue["ChiaveRaccordo"]
                }).ToList()
            };
        }

        public override TabTipoPagamentiPortingSaveObject FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, PagamentoDto entityDto = null)
        {
            // An update sends the same object as an insert, links included.
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
