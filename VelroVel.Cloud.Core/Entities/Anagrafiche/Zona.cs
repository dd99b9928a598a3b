using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Delivery zone with limits, prices, a KML shape and a minimum order.
    /// </summary>
    public class Zona : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Indica il numero massimo di consegne per ciascun viaggio
        /// </summary>
        public int? NumeroConsegneMassimeViaggio { get; set; }

        public long? MagazzinoId { get; set; }
        public virtual Magazzino Magazzino { get; set; }

        /// <summary>
        /// Nullable, so a zone may have no weight limit.
        /// </summary>
        public decimal? PesoConsegna { get; set; }

        /// <summary>
        /// Unit delivery price, capped by PrezzoMassimaleConsegnaSenzaScontoConImposta.
        /// </summary>
        public decimal PrezzoUnitarioConsegnaSenzaScontoConImposta { get; set; }

        public decimal PrezzoMassimaleConsegnaSenzaScontoConImposta { get; set; }

        public int MinutiPreavvisoConsegna { get; set; }

        /// <summary>
        /// Se sia impostato a true, indica che il periodo di attivazione per questa zona della DATA ACTIVE/CONSEGNA sar‡ impostato da 
        /// DataOraApertura a DataOraChiusura, che di default partiranno come minimo la data attuale fino a tutto l'anno successivo
        /// </summary>
        public bool IsZonaPeriodoAttivazione { get; set; }

        /// <summary>
        /// Una volta abilitato è il colore fisso da inserire come background di ogni singola nota/riga/riga extra.../il valore verrà inserito anche in OggettoGrafico
        /// </summary>
        public string ColoreZona { get; set; }

        public string Kml { get; set; }
        public string KmlNomeFile { get; set; }
        /// <summary>
        /// Priority among zones whose KML shapes overlap.
        /// </summary>
        public int KmlPriorita { get; set; }

        /// <summary>
        /// Questo campo viene impostato e dagli utenti (esattamente quello delle 40-50 euro iniziali) e corretto a mano dall'installatore
        /// All'interno del fiowchekout verr‡ applicata questa condizione
        /// </summary>
        public decimal? ImportoMinimoOrdineADomicilioConScontoConImposta { get; set; }
    }
}
