/*
 * Order header with timing, customer, delivery, takeaway-address and status fields; its lines are
 * MiniComandaDettaglio rows that point back through MiniComandaId. Every foreign key here is
 * nullable, so an order can exist with no zone, driver, loyalty card, customer, origin, delivery
 * type or position set.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Fidelity;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.MiniComanda
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class MiniComanda : BaseAziendaEntity
    {
        #region Navigation Property

        public virtual Zona Zona { get; set; }
        public long? ZonaId { get; set; }
        /// <summary>
        /// Fattorino and Cliente are both Soggetto references, each with its own key.
        /// </summary>
        public virtual Soggetto Fattorino { get; set; }
        public long? FattorinoId { get; set; }

        #endregion Navigation Property

        #region Properties

        public DateTime? DataPreparazione { get; set; }
        public DateTime? DataConsegna { get; set; }
        public DateTime? DurataConsegna { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Each Boolean status flag here defaults to false on a new instance.
        /// </summary>
        public Boolean IsConsegnata { get; set; }

        /// <summary>
        /// Written as Fidelity.Fidelity because the bare name would resolve to the enclosing
        /// Fidelity namespace instead of the class.
        /// </summary>
        public virtual Fidelity.Fidelity Fidelity { get; set; }
        public long? FidelityId { get; set; }
        public decimal TotaleDocumento { get; set; }

        public virtual Soggetto Cliente { get; set; }
        public long? ClienteId { get; set; }
        /// <summary>
        /// The customer name is a separate column from ClienteId, so it can be filled even when no
        /// customer row is linked.
        /// </summary>
        public string Cliente_RagioneSociale { get; set; }

        /// <summary>
        /// TipoConsegnaType and TipoComandaType come from FwkEnumeratori through the using static
        /// directive.
        /// </summary>
        public TipoConsegnaType TipoConsegnaType { get; set; }
        public int NumeroPietanzeInComanda { get; set; }
        public Boolean IsPagata { get; set; }
        public Boolean IsDocumentoEmesso { get; set; }

        public virtual Origine Origine { get; set; }
        public long? OrigineId { get; set; }

        public DateTime? DataProduzione { get; set; }
        /// <summary>
        /// PesoAsporto is non-nullable and reads 0 when it is not set.
        /// </summary>
        public decimal PesoAsporto { get; set; }
        public Boolean IsComandaEliminata { get; set; }

        public virtual TipologiaConsegna TipologiaConsegna { get; set; }
        public long? TipologiaConsegnaId { get; set; }

        public TipoComandaType TipoComandaType { get; set; }
        /// <summary>
        /// The takeaway address is held both as one string and as the separate parts below; this
        /// class does not keep them in sync.
        /// </summary>
        public String IndirizzoAsporto { get; set; }
        public String TelefonoAsporto { get; set; }

        public virtual Posizione Posizione { get; set; }
        public long? PosizioneId { get; set; }

        /// <summary>
        /// NumeroComanda is a nullable number apart from the entity key.
        /// </summary>
        public Int32? NumeroComanda { get; set; }
        public string CapAsporto { get; set; }
        public string CittaAsporto { get; set; }
        public string ProvinciaAsporto { get; set; }
        public string CivicoAsporto { get; set; }
        public string InternoAsporto { get; set; }
        public string PianoAsporto { get; set; }
        public string ScalaAsporto { get; set; }
        public DateTime? DataInvio { get; set; }
        public DateTime? DataArrivo { get; set; }
        public DateTime? DataCreazioneComanda { get; set; }
        public DateTime? DataModificaComanda { get; set; }

        #endregion Properties

        /// <summary>
        /// TagUtm sits outside the regions but is a stored string like the others.
        /// </summary>
        public string TagUtm { get; set; }
    }
}
