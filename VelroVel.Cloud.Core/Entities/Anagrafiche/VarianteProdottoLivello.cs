namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità VarianteProdottoLivello.
    /// </summary>
    public class VarianteProdottoLivello : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Gets or sets the Livello.
        /// </summary>
        public int Livello { get; set; }

        /// <summary>
        /// Flags for restaurant use: whether a variant at this level sets the price, a maximum
        /// price or the recipe quantity.
        /// </summary>
        public bool IsRistorazioneDefinizionePrezzo { get; set; }

        public bool IsRistorazioneDefinizionePrezzoMassimo { get; set; }

        public bool IsRistorazioneDefinizioneQuantitaRicetta { get; set; }
    }

}
