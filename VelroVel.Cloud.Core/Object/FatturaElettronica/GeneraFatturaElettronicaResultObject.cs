/*
 * Carries the outcome of building one e-invoice: the XML as bytes with its file name, the invoice
 * and document identifiers, and a success flag with an error message. A further group holds the
 * customer data, email, sending-service credentials and office code used to send the invoice.
 */
using System;
using VelroVel.Cloud.Core.Dto.FatturaElettronica;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Object.FatturaElettronica
{
    /// <summary>
    /// Output of building one e-invoice: the XML bytes and file name, plus the document data for
    /// sending it.
    /// </summary>
    public class GeneraFatturaElettronicaResultObject
    {
        #region >> [REGION PROPRIETA']

        public byte[] Xml { get; set; }

        public string NomeFile { get; set; }

        public long? FatturaId { get; set; }

        public long? AziendaFatturaId { get; set; }

        public long? NumeroDocumento { get; set; }

        public DateTime? DataOraDocumento { get; set; }

        public string SezionaleDescrizione { get; set; }

        /// <summary>
        /// Read together with MessaggioErrore to tell a failed build from a good one.
        /// </summary>
        public bool IsSuccess { get; set; }

        public string MessaggioErrore { get; set; }

        #region -->> SOLO ATTIVA

        public FeClienteDto Cliente { get; set; }
        /// <summary>
        /// Uses the same DTO type as Cliente, but for the seller side of the invoice.
        /// </summary>
        public FeClienteDto ClienteCedentePrestatore { get; set; }

        public string EmailCliente { get; set; }

        public string UserServizioInvio { get; set; }

        public string PasswordServizioInvio { get; set; }

        public string CodiceUnivocoUfficio { get; set; }
        public FatturaElettronicaEsitoInvioType FatturaElettronicaEsitoInvioType { get; set; }

        #endregion

        #endregion
    }
}
