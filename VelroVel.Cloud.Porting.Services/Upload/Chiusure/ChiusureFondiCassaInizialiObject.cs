using VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraFondoCassaIniziale;

namespace VelroVel.Cloud.Porting.Services.Upload.Chiusure
{
    /// <summary>
    /// Un fondo cassa iniziale di una chiusura, con il pagamento e il tipo di pagamento DUE quando la modalità di incasso non è nel cloud.
    /// </summary>
    public class ChiusureFondiCassaInizialiObject
    {
        public ChiusuraFondoCassaInizialeDtoSave ChiusuraFondoCassaInizialeDtoSave { get; set; }
        public int? IdPagamentoNonInAnagrafica { get; set; }
        public int? IdTipoPagamentoNonInAnagrafica { get; set; }
    }
}
