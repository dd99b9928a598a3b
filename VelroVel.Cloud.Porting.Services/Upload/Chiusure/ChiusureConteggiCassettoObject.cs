using VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraConteggioCassetto;

namespace VelroVel.Cloud.Porting.Services.Upload.Chiusure
{
    /// <summary>
    /// Un conteggio del cassetto di una chiusura, con il pagamento e il tipo di pagamento DUE quando la modalità di incasso non è nel cloud.
    /// </summary>
    public class ChiusureConteggiCassettoObject
    {
        public ChiusuraConteggioCassettoDtoSave chiusuraConteggioCassettoDtoSave { get; set; }
        public int? IdPagamentoNonInAnagrafica { get; set; }
        public int? IdTipoPagamentoNonInAnagrafica { get; set; }
    }
}
