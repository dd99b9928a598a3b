using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.Collections.Generic;

using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Login;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Set menu header; lines, time slots and price mode hang off this record.
    /// </summary>
    public class MenuRistorazione : BaseAziendaAnagraficaEntity
    {
        public MenuRistorazione()
        {
            // Lines start as an empty list so adding works on a new menu;
            // MenuRistorazioneFasceOrarie is not set up and stays null until assigned or loaded.
            MenuRistorazioneDettagli = new List<MenuRistorazioneDettaglio>();
        }

        /// <summary>
        /// Chooses how the menu price is made; both price fields are nullable to fit modes that do
        /// not use them.
        /// </summary>
        public MenuRistorazionePrezzoType MenuRistorazionePrezzoType { get; set; }

        public bool IsAttivo { get; set; }

        /// <summary>
        /// Prezzo del menÔøΩ in variante senza sconto e senza imposta
        /// </summary>
        public decimal? PrezzoUnitarioSenzaImposta { get; set; }

        /// <summary>
        /// Prezzo del menÔøΩ in variante senza sconto e con imposta
        /// </summary>
        public decimal? PrezzoUnitarioConImposta { get; set; }

        public virtual Valuta Valuta { get; set; }
        public long? ValutaId { get; set; }

        public virtual Imposta Imposta { get; set; }
        public long? ImpostaId { get; set; }

        /// <summary>
        /// Se impostato a true, applica il menÔøΩ dinamico partendo dal prezzo della variazione che si sta aggiungendo o applicando 
        /// mentre il costo del menÔøΩ verrÔøΩ preso dal prezzo della base sommata al prezzo della variazione
        /// </summary>
        public bool IsApplicaPrezzoVariazioneAggiunta { get; set; }

        /// <summary>
        /// Counterpart of IsApplicaPrezzoVariazioneAggiunta for the removal price of a variation.
        /// </summary>
        public bool IsApplicaPrezzoVariazioneDiminuzione { get; set; }

        public bool IsUtilizzaComposizioni { get; set; }

        public bool IsUtilizzaFormati { get; set; }

        /// <summary>
        /// Enables checks against the NumeroMassimoPietanze limits below.
        /// </summary>
        public bool IsAttivoControlloLimitePietanze { get; set; }

        /// <summary>
        /// Eventuale categoria di consegna
        /// </summary>
        public virtual Categoria CategoriaDelivery { get; set; }
        public long? CategoriaDeliveryId { get; set; }

        /// <summary>
        /// Optional category that, by its name, handles dough stock movements; stays null when
        /// unused.
        /// </summary>
        public virtual Categoria CategoriaScaricoImpasto { get; set; }
        public long? CategoriaScaricoImpastoId { get; set; }

        #region Gestione Timer Regola



        /// <summary>
        /// Quantit‡ massima per TURNO nella fascia oraria - non ci sarebbe bisogno di formalizzare la memorizzazione in questo specifico caso, ma abbiamo preferiamo mantenere la coerenza con il resto
        /// </summary>
        public decimal? NumeroMassimoPietanzeTurno { get; set; }

        /// <summary>
        /// Limite massimo pietanze scelte in questa tavolata
        /// - √® un duplicato della regola impostata nell'ultima regola, ma √® utile averla per velocizzare la logica
        /// </summary>
        public decimal? NumeroMassimoPietanzeOrdine { get; set; }

        /// <summary>
        /// Se viene impostato a true, eventuali turni successivi saranno conteggiati in questi menÔøΩ
        /// </summary>
        public bool IsMenuAllYouCanEat { get; set; }

        #endregion

        #region Mapping

        public virtual ICollection<MenuRistorazioneDettaglio> MenuRistorazioneDettagli { get; set; }        
        public virtual ICollection<MenuRistorazioneFasciaOraria> MenuRistorazioneFasceOrarie { get; set; }

        #endregion
    }
}
