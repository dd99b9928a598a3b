/*
 * Save-side zone shape with the read record's editable fields minus the warehouse description.
 * ValutaId is not declared here.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Zona
{
    public class ZonaDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public System.Nullable<long> MagazzinoId { get; set; }
        public System.Nullable<int> NumeroConsegneMassimeViaggio { get; set; }
        public System.Nullable<decimal> PesoConsegna { get; set; }
        public decimal PrezzoUnitarioConsegnaSenzaScontoConImposta { get; set; }
        public decimal PrezzoMassimaleConsegnaSenzaScontoConImposta { get; set; }
        public int MinutiPreavvisoConsegna { get; set; }
        public bool IsZonaPeriodoAttivazione { get; set; }
        public string ColoreZona { get; set; }
        public string Kml { get; set; }
        public string KmlNomeFile { get; set; }
        public int KmlPriorita { get; set; }
        /// <summary>
        /// The minimum order amount is nullable, so null means no minimum is set. An explicit 0 is
        /// stored as a separate value.
        /// </summary>
        public System.Nullable<decimal> ImportoMinimoOrdineADomicilioConScontoConImposta { get; set; }
        
        public ZonaDtoSave()
        {
        }
    }
}
