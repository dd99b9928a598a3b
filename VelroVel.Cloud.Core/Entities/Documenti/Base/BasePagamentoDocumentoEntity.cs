/*
 * Describes one payment line of a document: how it is collected, the amount due and its due date,
 * the amount collected and when, an optional voucher, and card terminal data. The payment classes
 * of Scontrino, Ricevuta and ScontrinoNonFiscale inherit it.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Pagamenti;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Entities.Documenti.Base
{
    public class BasePagamentoDocumentoEntity : BaseAziendaEntity
    {
        public virtual ModalitaIncasso ModalitaIncasso { get; set; }
        /// <summary>
        /// Unlike the other keys here, ModalitaIncassoId is a non-nullable long, so every payment
        /// must name a collection method.
        /// </summary>
        public long ModalitaIncassoId { get; set; }
        public DateTime? DataScadenza { get; set; }
        public decimal ImportoDaIncassare { get; set; }

        public virtual Buono Buono { get; set; }
        public long? BuonoId { get; set; }

        public decimal ImportoIncassato { get; set; }

        public DateTime? DataIncasso { get; set; }

        public bool IsSaldatoPagamento { get; set; }

        public string IngenicoAuthCode { get; set; }

        public string IngenicoTicket { get; set; }

        public int? IngenicoTipoCard { get; set; }
        public string Note { get; set; }
        public int? Priorita { get; set; }

    }
}
