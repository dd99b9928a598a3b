/*
 * One balance entry: the initiative it refers to, its decimal montante value and its currency.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Valuta;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityIniziativa;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class SaldoFidelityDettaglioObjectDto
    {
        public FidelityIniziativaDto FidelityIniziativaDto { get; set; }
        public decimal ValoreMontante { get; set; }
        public ValutaDto ValutaDto { get; set; }
    }
}
