using VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraIncasso;

namespace VelroVel.Cloud.Porting.Services.Upload.Chiusure
{
    /// <summary>
    /// Gli incassi di una chiusura, con il pagamento e il tipo di pagamento DUE quando la modalità di incasso non è nel cloud.
    /// </summary>
    public class ChiusureIncassiObject
    {
        public ChiusuraIncassoDtoSave ChiusuraIncassoDtoSave { get; set; }
        public int? IdPagamentoNonInAnagrafica { get; set; }
        public int? IdTipoPagamentoNonInAnagrafica { get; set; }
    }
}
