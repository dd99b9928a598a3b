/*
 * Models the closing of a till session. Chiusura is the header row. ChiusuraConteggioCassetto,
 * ChiusuraFondoCassaIniziale, ChiusuraIncasso and ChiusuraTotale each point back to one header
 * through a non-nullable ChiusuraId, so none of them can be stored without a header key. Every
 * class derives from BaseAziendaEntity and pairs each virtual navigation property with its own key
 * property. All amounts are plain stored values, and no class here computes or checks one from
 * another.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Chiusura
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class Chiusura : BaseAziendaEntity
    {
        #region NavigationProperty

        /// <summary>
        /// Warehouse, till and user keys are all nullable, so a closure may be saved with none of
        /// them set.
        /// </summary>
        public virtual Magazzino Magazzino { get; set; }
        public Int64? MagazzinoId { get; set; }

        public virtual Anagrafiche.Cassa Cassa { get; set; }
        public Int64? CassaId { get; set; }

        public virtual Abilitazione.Utente Utente { get; set; }
        public Int64? UtenteId { get; set; }

        #endregion NavigationProperty

        #region Properties

        /// <summary>
        /// Only DataOraInizio is non-nullable; if it is never assigned it holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime? DataOraChiusura { get; set; }
        public DateTime DataOraInizio { get; set; }
        public DateTime? DataOraFine { get; set; }
        public FwkEnumeratori.TipoChiusuraType TipoChiusuraType { get; set; }
        public string Note { get; set; }

        #endregion Properties
    }

    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class ChiusuraConteggioCassetto : BaseAziendaEntity
    {
        #region NavigationProperty

        /// <summary>
        /// Counted-drawer row; its closure, currency and payment method are all required keys.
        /// </summary>
        public virtual Chiusura Chiusura { get; set; }
        public Int64 ChiusuraId { get; set; }

        /// <summary>
        /// ValutaId is required here, while the same key is nullable in ChiusuraFondoCassaIniziale.
        /// </summary>
        public virtual Anagrafiche.Valuta Valuta { get; set; }
        public Int64 ValutaId { get; set; }

        public virtual Pagamenti.ModalitaIncasso ModalitaIncasso { get; set; }
        public Int64 ModalitaIncassoId { get; set; }

        /// <summary>
        /// The ValutaGiornale link is optional on every child class in this file.
        /// </summary>
        public virtual ValutaGiornale ValutaGiornale { get; set; }
        public Int64? ValutaGiornaleId { get; set; }

        #endregion NavigationProperty

        #region Properties

        /// <summary>
        /// Quantita is an integer count, unlike the decimal ValoreTaglio; no product of the two is
        /// kept on this row.
        /// </summary>
        public decimal ValoreTaglio { get; set; }
        public Int32 Quantita { get; set; }

        /// <summary>
        /// The default-currency value and CoefficienteMoltiplicativo are both set from outside;
        /// nothing in this class ties one to the other or to ValoreTaglio.
        /// </summary>
        public decimal ValoreTaglioInValutaDefault { get; set; }
        public decimal CoefficienteMoltiplicativo { get; set; }
        /// <summary>
        /// The long? key is the same type as the Int64? keys used elsewhere in the file.
        /// </summary>
        public virtual Anagrafiche.Valuta ValutaDefault { get; set; }
        public long? ValutaDefaultId { get; set; }
        #endregion Properties
    }

    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class ChiusuraFondoCassaIniziale : BaseAziendaEntity
    {
        #region NavigationProperty

        /// <summary>
        /// Opening-float row; its closure and payment method are required, but its currency is
        /// optional.
        /// </summary>
        public virtual Chiusura Chiusura { get; set; }
        public Int64 ChiusuraId { get; set; }

        public virtual Pagamenti.ModalitaIncasso ModalitaIncasso { get; set; }
        public Int64 ModalitaIncassoId { get; set; }

        public virtual Anagrafiche.Valuta Valuta { get; set; }
        public Int64? ValutaId { get; set; }

        public virtual ValutaGiornale ValutaGiornale { get; set; }
        public Int64? ValutaGiornaleId { get; set; }

        #endregion NavigationProperty

        #region Properties

        /// <summary>
        /// Each of these five amounts has a twin ending in InValutaDefault below, and the two sets
        /// are stored independently.
        /// </summary>
        public decimal ImportoFondoCassaIniziale { get; set; }
        public decimal ImportoMovimentiIngresso { get; set; }
        public decimal ImportoMovimentiUscita { get; set; }
        public decimal ImportoMovimentiAutomatici { get; set; }
        public decimal ImportoIncassato { get; set; }

        /// <summary>
        /// These twins are not derived here from the amounts above and CoefficienteMoltiplicativo;
        /// whoever writes one set must also write the other.
        /// </summary>
        public decimal ImportoFondoCassaInizialeInValutaDefault { get; set; }
        public decimal ImportoMovimentiIngressoInValutaDefault { get; set; }
        public decimal ImportoMovimentiUscitaInValutaDefault { get; set; }
        public decimal ImportoMovimentiAutomaticiInValutaDefault { get; set; }
        public decimal ImportoIncassatoInValutaDefault { get; set; }
        public decimal CoefficienteMoltiplicativo { get; set; }
        public virtual Anagrafiche.Valuta ValutaDefault { get; set; }
        public long? ValutaDefaultId { get; set; }
        #endregion Properties
    }

    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class ChiusuraIncasso : BaseAziendaEntity
    {
        #region NavigationProperty

        /// <summary>
        /// Takings row for one payment method and one required currency within a closure.
        /// </summary>
        public virtual Chiusura Chiusura { get; set; }
        public Int64 ChiusuraId { get; set; }

        public virtual Pagamenti.ModalitaIncasso ModalitaIncasso { get; set; }
        public Int64 ModalitaIncassoId { get; set; }

        public virtual Anagrafiche.Valuta Valuta { get; set; }
        public Int64 ValutaId { get; set; }

        public virtual ValutaGiornale ValutaGiornale { get; set; }
        public Int64? ValutaGiornaleId { get; set; }
        #endregion NavigationProperty

        #region Properties

        /// <summary>
        /// Effective and theoretical amounts are both stored; their difference is not kept on this
        /// row.
        /// </summary>
        public decimal ImportoEffettivo { get; set; }
        public decimal ImportoTeorico { get; set; }
        /// <summary>
        /// A new row starts with IsRiscosso false until it is set.
        /// </summary>
        public bool IsRiscosso { get; set; }
        public string Note { get; set; }
        public FwkEnumeratori.ChiusuraProvenienzaIncassoType ChiusuraProvenienzaIncassoType { get; set; }

        public decimal ImportoEffettivoInValutaDefault { get; set; }
        public decimal ImportoTeoricoInValutaDefault { get; set; }
        public decimal CoefficienteMoltiplicativo { get; set; }
        public virtual Anagrafiche.Valuta ValutaDefault { get; set; }
        public long? ValutaDefaultId { get; set; }
        #endregion Properties
    }

    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class ChiusuraTotale : BaseAziendaEntity
    {
        #region NavigationProperty

        /// <summary>
        /// Summary totals for a closure; nothing in this class limits a closure to a single
        /// ChiusuraTotale row.
        /// </summary>
        public virtual Chiusura Chiusura { get; set; }
        public Int64 ChiusuraId { get; set; }

        #endregion NavigationProperty

        #region Properties

        /// <summary>
        /// These totals carry the DGFE suffix and are kept apart from the PC-suffixed totals below.
        /// </summary>
        public decimal TotaleScontriniDGFE { get; set; }
        public decimal TotaleFattureDGFE { get; set; }

        public decimal TotaleScontriniPC { get; set; }
        public decimal TotaleFatturePC { get; set; }
        public decimal TotaleRicevutePC { get; set; }
        public decimal TotalePrecontiPC { get; set; }
        public decimal TotaleMovimentiMagazzinoPC { get; set; }

        /// <summary>
        /// Annulled totals are separate columns, not subtracted from the totals above by this
        /// class.
        /// </summary>
        public decimal TotaleScontriniAnnullati { get; set; }
        public decimal TotaleFattureAnnullate { get; set; }
        public decimal TotaleRicevuteAnnullate { get; set; }
        public decimal TotalePrecontiAnnullate { get; set; }

        public decimal TotaleMovimenti { get; set; }

        /// <summary>
        /// The two differences are stored values; this class does not compute them from the DGFE
        /// and PC totals.
        /// </summary>
        public decimal DifferenzaTotaleScontrini { get; set; }
        public decimal DifferenzaTotaleFatture { get; set; }

        public string Note { get; set; }

        #endregion Properties
    }
}
