namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità BancaAbi.
    /// </summary>
    public class BancaAbi : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Gets or sets the Abi.
        /// </summary>
        public string Abi { get; set; }

        /// <summary>
        /// Check character stored together with the ABI code.
        /// </summary>
        public string Cin { get; set; }
    }

}
