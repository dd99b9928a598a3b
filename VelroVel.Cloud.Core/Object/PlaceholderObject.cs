using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Coupon;
using VelroVel.Cloud.Core.Entities.Documenti.Fattura;
using VelroVel.Cloud.Core.Entities.Documenti.Preconto;
using VelroVel.Cloud.Core.Entities.Documenti.Ricevuta;
using VelroVel.Cloud.Core.Entities.Documenti.Scontrino;
using VelroVel.Cloud.Core.Entities.Documenti.ScontrinoNonFiscale;
using VelroVel.Cloud.Core.Entities.MiniComanda;
using System;

namespace VelroVel.Cloud.Core.Object {
    /// <summary>
    /// Carries the data used to fill message placeholders. Each related entity comes with its
    /// nullable id, so a caller can pass either the loaded entity or only its id. IsTest marks a
    /// test call to a provider, and Messaggio can override the default text. All references default
    /// to null, so consumers must expect any subset of them to be set.
    /// </summary>
    public class PlaceholderObject {
       
        /// <summary>
        /// Flag per indicare se si vuole effettuare una chiamata di test ad un provider
        /// </summary>
        public Boolean IsTest { get; set; }

        /// <summary>
        /// Messaggio sovrascrivibile 
        /// </summary>
        public String Messaggio { get; set; }

        /// <summary>
        /// Soggetto (utent o cliente)
        /// </summary>
        public Soggetto Soggetto { get; set; }

        /// <summary>
        /// Id del Soggetto (utent o cliente)
        /// </summary>
        public Nullable<Int64> SoggettoId { get; set; }

        /// <summary>
        /// Indirizzo di spedizione
        /// </summary>
        public SoggettoIndirizzo SoggettoIndirizzo { get; set; }

        /// <summary>
        /// Id dell'indirizzo di spedizione
        /// </summary>
        public Nullable<Int64> SoggettoIndirizzoId { get; set; }

        /// <summary>
        /// Mini comanda
        /// </summary>
        public MiniComanda MiniComanda { get; set; }

        /// <summary>
        /// Id della mini comanda
        /// </summary>
        public Nullable<Int64> MiniComandaId { get; set; }

        /// <summary>
        /// Scontrino
        /// </summary>
        public Scontrino Scontrino { get; set; }

        /// <summary>
        /// Id dello scontrino
        /// </summary>
        public Nullable<Int64> ScontrinoId { get; set; }

        /// <summary>
        /// Fattura
        /// </summary>
        public Fattura Fattura { get; set; }

        /// <summary>
        /// Id della fattura
        /// </summary>
        public Nullable<Int64> FatturaId { get; set; }

        /// <summary>
        /// Ricevuta
        /// </summary>
        public Ricevuta Ricevuta { get; set; }

        /// <summary>
        /// Id della ricevuta
        /// </summary>
        public Nullable<Int64> RicevutaId { get; set; }

        /// <summary>
        /// Preconto
        /// </summary>
        public Preconto Preconto { get; set; }

        /// <summary>
        /// Id del preconto
        /// </summary>
        public Nullable<Int64> PrecontoId { get; set; }

        /// <summary>
        /// Scontrino non fiscale
        /// </summary>
        public ScontrinoNonFiscale ScontrinoNonFiscale { get; set; }

        /// <summary>
        /// Id dello scontrino non fiscale
        /// </summary>
        public Nullable<Int64> ScontrinoNonFiscaleId { get; set; }

        /// <summary>
        /// Coupon
        /// </summary>
        public Entities.Coupon.Coupon Coupon { get; set; }

        /// <summary>
        /// Id del coupon
        /// </summary>
        public Nullable<Int64> CouponId { get; set; }
    }
}
