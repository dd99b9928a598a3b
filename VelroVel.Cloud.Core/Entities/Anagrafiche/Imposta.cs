namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    /// <summary>
    /// Rappresenta l'entità Imposta.
    /// </summary>
    public class Imposta : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Gets or sets the Percentuale.
        /// </summary>
        public decimal Percentuale { get; set; }

        /// <summary>
        /// Gets or sets the Note.
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Gets or sets the TipoImpostaType.
        /// </summary>
        public TipoImpostaType TipoImpostaType { get; set; }

        /// <summary>
        /// Gets or sets the CodiceNaturaIva.
        /// </summary>
        public string CodiceNaturaIva { get; set; }
    }
}
