/*
 * Status response for an electronic invoice. It holds a nullable SDI id, outcome text, two
 * nullable dates, a success flag, an error message and a notification type from FwkEnumeratori.
 */
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Object.FatturaElettronica
{
    public class StatoFatturaAttivaResponseObject
    {
        #region >> [REGION PROPRIETA']

        public long? IdSdi { get; set; }
        public string MessaggioEsito { get; set; }
        /// <summary>
        /// Both dates are nullable, so a response can leave either timestamp empty.
        /// </summary>
        public DateTime? DataEsito { get; set; }
        public DateTime? DataRicezioneDocumento { get; set; }
        public bool IsSuccess { get; set; }
        public string MessaggioErrore { get; set; }
        public FatturaElettronicaSdiTipoNotificaARType SdiTipoNotificaAR { get; set; }

        #endregion
    }
}
