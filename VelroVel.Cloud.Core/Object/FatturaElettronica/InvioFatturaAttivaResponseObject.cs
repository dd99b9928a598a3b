/*
 * Result of an invoice submission: a nullable SDI id, outcome text, success flag and error
 * message.
 */
namespace VelroVel.Cloud.Core.Object.FatturaElettronica
{
    public class InvioFatturaAttivaResponseObject
    {
        #region >> [REGION PROPRIETA']

        public long? IdSdi { get; set; }
        public string Esito { get; set; }
        public bool IsSuccess { get; set; }
        public string MessaggioErrore { get; set; }

        #endregion
    }
}
