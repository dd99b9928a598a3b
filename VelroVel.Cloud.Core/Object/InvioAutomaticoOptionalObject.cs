/*
 * Two types for automatic notifications. One holds the send time plus optional ids of the related
 * document or subject. The other reports how many sends are planned per notification type.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class InvioAutomaticoOptionalObject
    {
        /// <summary>
        /// This is non-nullable, so if unset it is DateTime.MinValue.
        /// </summary>
        public DateTime DataOraInvioNotifica {get;set;}
        public long? MiniComandaId { get;set; }
        public long? ScontrinoId { get; set; }
        public long? FatturaId { get; set; }
        public long? RicevutaId { get; set; }
        public long? PrecontoId { get; set; }
        public long? ScontrinoNonFiscaleId { get; set; }
        public long? SoggettoId { get; set; }
    }
   
    public class InvioPrevistoByNotificaAutomazioneTypeObjectResponse
    {
        public FwkEnumeratori.TipoNotificaAutomazioneType TipoNotificaAutomazioneType { get; set; }
        public int NumeroInviiPrevisti { get; set; }
    }
    
}
