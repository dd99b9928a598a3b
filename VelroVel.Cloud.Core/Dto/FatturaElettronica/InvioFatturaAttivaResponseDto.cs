/*
 * Holds the reply to sending an invoice: an optional IdSdi and an optional Esito text.
 */
namespace VelroVel.Cloud.Core.Dto.FatturaElettronica
{
    public class InvioFatturaAttivaResponseDto
    {
        public long? IdSdi { get; set; }
        public string? Esito { get; set; }
    }
}
