/*
 * Holds the input for a test email send: subject, body and recipient address, plus nullable ids
 * for a soggetto, an address and document kinds such as scontrino and fattura. Unlike the other
 * DTOs here, it has no base class.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.MessaggioAutomatico
{
  public class MessaggioAutomaticoEmailTestInvioDto
  {
    public long? SoggettoId { get; set; }
    public long? SoggettoIndirizzoId { get; set; }
    public long? MiniComandaId { get; set; }
    public long? ScontrinoId { get; set; }
    public long? FatturaId { get; set; }
    public long? RicevutaId { get; set; }
    public long? PrecontoId { get; set; }
    public long? ScontrinoNonFiscaleId { get; set; }
    public string Oggetto { get; set; }
    public string Messaggio { get; set; }
    public string EmailDestinatario { get; set; }
  }
}
