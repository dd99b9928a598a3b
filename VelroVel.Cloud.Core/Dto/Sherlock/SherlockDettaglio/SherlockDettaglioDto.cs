/*
 * Carries one detail row of an operation and has no behaviour of its own. Descriptive texts sit
 * next to the nullable ids they go with (user, warehouse, department). Description, quantity and
 * price appear twice: once in the Premodifica fields and once in the plain fields. Print flags,
 * barcode and order references complete the row.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Sherlock.SherlockDettaglio
{
    public class SherlockDettaglioDto : BaseAziendaEntityDto
    {
        public string UtenteSoggettoDescrizione { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string RepartoDescrizione { get; set; }

        /// <summary>
        /// UtenteId, MagazzinoId and RepartoId are nullable, so a row may carry none of them.
        /// </summary>
        public long? UtenteId { get; set; }

        public long? MagazzinoId { get; set; }

        public long? RepartoId { get; set; }

        public string SalaDescrizione { get; set; }
        public string TavoloDescrizione { get; set; }

        public string OperazioneDescrizione { get; set; }

        public long IdOperazioneDue { get; set; }

        /// <summary>
        /// Each Premodifica field pairs with Descrizione, Quantita or Prezzo below, so comparing a
        /// pair shows how that value differs.
        /// </summary>
        public string DescrizionePremodifica { get; set; }

        public decimal QuantitaPremodifica { get; set; }

        public decimal PrezzoPremodifica { get; set; }

        public string Descrizione { get; set; }

        public decimal Quantita { get; set; }

        public decimal Prezzo { get; set; }

        public DateTime DataOraOperazione { get; set; }

        /// <summary>
        /// Unlike DataOraOperazione, this time is nullable, so a row can exist without it.
        /// </summary>
        public DateTime? DataOraOrdinazione { get; set; }

        public bool IsStampatoPreconto { get; set; }

        public bool IsStampato { get; set; }

        public string BarcodeCodice { get; set; }

        public long? IdComandaDue { get; set; } // null se è una comanda generata da sherlock

        public long? NumeroComandaDue { get; set; }

        public string TipoComandaDue { get; set; }

        public string TipoAsportoDue { get; set; }

        public string Segnaposto { get; set; }
    }
}
