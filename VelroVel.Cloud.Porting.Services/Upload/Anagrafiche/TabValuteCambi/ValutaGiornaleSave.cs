using VelroVel.Cloud.Core.Dto.Anagrafiche.ValutaGiornale;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ValutaGiornaleConversione;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabValuteCambi
{
    /// <summary>
    /// Un cambio da salvare nel cloud: la testata del periodo di validità e la conversione tra le due valute.
    /// </summary>
    public class ValutaGiornaleSave
    {
        public ValutaGiornaleDtoSave ValutaGiornaleDtoSave { get; set; }
        public ValutaGiornaleConversioneDtoSave ValutaGiornaleConversioneDtoSave { get; set; }
    }
}
