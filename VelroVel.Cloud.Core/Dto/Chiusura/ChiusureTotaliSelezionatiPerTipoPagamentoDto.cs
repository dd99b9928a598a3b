/*
 * For each payment type, its Id and description with Gestionale and Reale amounts, which are
 * non-nullable and so default to 0.
 */
namespace VelroVel.Cloud.Core.Dto.Chiusura
{
    public class ChiusureTotaliSelezionatiPerTipoPagamentoDto
    {
        public long Id { get; set; }
        public string Descrizione { get; set; }
        public decimal Gestionale { get; set; }
        public decimal Reale { get; set; }
    }
}
