/*
 * Sezionale record with electronic-invoice settings: send and receive switches, service
 * credentials, a codice univoco and an optional linked Soggetto.
 */
namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Sezionale.
    /// </summary>
    public class Sezionale : BaseAziendaAnagraficaEntity
    {
        public bool IsFatturaElettronicaAbilitaInvio { get; set; }

        public bool IsFatturaElettronicaAbilitaRicezione { get; set; }

        public string FatturaElettronicaUsername { get; set; }

        public string FatturaElettronicaPassword { get; set; }

        public string FatturaElettronicaCodiceUnivoco { get; set; }

        /// <summary>
        /// The key is nullable, so a Sezionale may have no linked Soggetto.
        /// </summary>
        public virtual Soggetto ClienteCedentePrestatoreSoggetto { get; set;}

        public Nullable<long> ClienteCedentePrestatoreSoggettoId { get; set; }
    }

}
