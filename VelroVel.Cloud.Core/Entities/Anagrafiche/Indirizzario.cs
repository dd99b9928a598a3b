using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Address entry; place references are all optional, so an address may carry only free text.
    /// </summary>
    public class Indirizzario : BaseAziendaCodiceEntity
    {
        public string Indirizzo { get; set; }
        public string CAP { get; set; }

        public virtual Comune Comune { get; set; }
        public long? ComuneId { get; set; }

        /// <summary>
        /// Not virtual, unlike Comune, so lazy loading does not apply to this navigation.
        /// </summary>
        public Provincia Provincia { get; set; }
        public long? ProvinciaId { get; set; }

        public Stato Stato { get; set; }
        public long? StatoId { get; set; }

        public string NumeroCivico { get; set; }

        /// <summary>
        /// Coordinates kept as strings, so no numeric format is enforced.
        /// </summary>
        public string Latitudine { get; set; }
        public string Longitudine { get; set; }

        /// <summary>
        /// Coordinata nel formato adatto alla query geografica di un tipo database
        /// </summary>
        public string Coordinata { get; set; }

        /// <summary>
        /// In alcuni stati, le case partono dal n.civico dispari e gli altri vanno per conto loro
        /// </summary>
        public string NumeroCivicoDal { get; set; }
        /// <summary>
        /// In alcuni stati, le case partono dal n.civico dispari e gli altri vanno per conto loro
        /// </summary>
        public string NumeroCivicoAl { get; set; }

        /// <summary>
        /// Optional delivery zone for the address; Zona is not virtual, so it is not lazy loaded.
        /// </summary>
        public long? ZonaId { get; set; }
        public Zona Zona { get; set; }
    }
}
