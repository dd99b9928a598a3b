using VelroVel.Cloud.Core.Dto.Anagrafiche.ValutaGiornale;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ValutaGiornaleConversione;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabValuteCambi
{
    /// <summary>
    /// Un cambio come il cloud lo ha: la testata del periodo di validità e la conversione tra le due valute.
    /// </summary>
    public class ValutaGiornaleNoSave
    {
        public ValutaGiornaleDto ValutaGiornaleDto { get; set; }
        public ValutaGiornaleConversioneDto ValutaGiornaleConversioneDto { get; set; }
    }
}
