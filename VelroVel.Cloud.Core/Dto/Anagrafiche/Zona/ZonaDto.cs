/*
 * Read-side zone record holding an optional warehouse link, delivery limits and prices, a colour,
 * KML content with its file name and priority, a minimum order amount and an optional currency Id.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Zona
{
    public class ZonaDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {
        public string MagazzinoDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public System.Nullable<long> MagazzinoId { get; set; }
        public System.Nullable<int> NumeroConsegneMassimeViaggio { get; set; }
        public System.Nullable<decimal> PesoConsegna { get; set; }
        /// <summary>
        /// The two delivery prices are non-nullable decimals defaulting to 0. PesoConsegna and the
        /// minimum order amount are nullable, so null stays distinct from zero.
        /// </summary>
        public decimal PrezzoUnitarioConsegnaSenzaScontoConImposta { get; set; }
        public decimal PrezzoMassimaleConsegnaSenzaScontoConImposta { get; set; }
        public int MinutiPreavvisoConsegna { get; set; }
        public bool IsZonaPeriodoAttivazione { get; set; }
        public string ColoreZona { get; set; }
        /// <summary>
        /// The KML content is held as a string with its file name beside it. This class does no
        /// parsing, and KmlPriorita is an unbounded int.
        /// </summary>
        public string Kml { get; set; }
        public string KmlNomeFile { get; set; }
        public int KmlPriorita { get; set; }
        public System.Nullable<decimal> ImportoMinimoOrdineADomicilioConScontoConImposta { get; set; }
        public System.Nullable<long> ValutaId { get; set; }
		
        public ZonaDto()
        {
        }
    }
}
