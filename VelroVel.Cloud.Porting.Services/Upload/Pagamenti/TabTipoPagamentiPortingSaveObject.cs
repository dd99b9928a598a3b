using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Pagamenti.Pagamento;
using VelroVel.Cloud.Core.Dto.Pagamenti.PagamentoModalitaIncasso;

namespace VelroVel.Cloud.Porting.Services.Upload.Pagamenti
{
    /// <summary>
    /// Un tipo di pagamento con i legami alle sue modalità di incasso.
    /// </summary>
    public class TabTipoPagamentiPortingSaveObject
    {
        public PagamentoDtoSave PagamentoDtoSave { get; set; }
        public IEnumerable<PagamentoModalitaIncassoDtoSave> PagamentoModalitaIncassoDtoSave { get; set; }
    }
}
