/*
 * Records one operation on an order line. It keeps the description, quantity and price before the
 * change (the Premodifica fields) and after it, with timestamps, print flags and an optional user,
 * warehouse and department.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Sherlock
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class SherlockDettaglio : BaseAziendaEntity
    {
        #region Navigation

        public virtual Utente Utente { get; set; }
        public long? UtenteId { get; set; }

        public virtual Magazzino Magazzino { get; set; }
        public long? MagazzinoId { get; set; }

        public virtual Reparto Reparto { get; set; }
        public long? RepartoId { get; set; }

        #endregion Navigation

        #region Attributes

        /// <summary>
        /// Room and table are stored as text, not as keys.
        /// </summary>
        public string SalaDescrizione { get; set; }
        public string TavoloDescrizione { get; set; }
        public string OperazioneDescrizione { get; set; }
        /// <summary>
        /// IdOperazioneDue is required, while the other Due-suffixed ids below are nullable; none
        /// of them has a navigation property.
        /// </summary>
        public long IdOperazioneDue { get; set; }
        public string DescrizionePremodifica { get; set; }
        /// <summary>
        /// Premodifica amounts are non-nullable, so a row with no prior value stores 0 here.
        /// </summary>
        public decimal QuantitaPremodifica { get; set; }
        public decimal PrezzoPremodifica { get; set; }
        public string Descrizione { get; set; }
        public decimal Quantita { get; set; }
        public decimal Prezzo { get; set; }
        /// <summary>
        /// DataOraOperazione is required; DataOraOrdinazione may be null.
        /// </summary>
        public DateTime DataOraOperazione { get; set; }
        public DateTime? DataOraOrdinazione { get; set; }
        public bool IsStampatoPreconto { get; set; }
        public bool IsStampato { get; set; }
        public string BarcodeCodice { get; set; }

        public long? IdComandaDue { get; set; }
        public long? NumeroComandaDue { get; set; }
        public string TipoComandaDue { get; set; }
        public string TipoAsportoDue { get; set; }
        public string Segnaposto { get; set; }

        #endregion Attributes
    }
}
