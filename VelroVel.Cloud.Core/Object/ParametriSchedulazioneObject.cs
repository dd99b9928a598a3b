using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe utilizzata per avere una grossa classe.
    /// Va utilizzata per passare i parametri readonly nelle schedulazioni per evitare riempiere i parametri del metodo in modo spropositato
    /// </summary>
    public class ParametriSchedulazioneObject
    {
        /// <summary>
        /// OwinId dell'utente da utilizzare per l'api Web
        /// </summary>
        public String AspNetUserId { get; set; }

        /// <summary>
        /// Azienda ingresso dell'utente da utilizzare per l'api Web
        /// </summary>
        public Int64 AziendaIngressoId { get; set; }

        /// <summary>
        /// Gruppo abilitativo dell'utente da utilizzare per l'api Web
        /// </summary>
        public Int64 GruppoAbilitativoId { get; set; }

        /// <summary>
        /// Lingua Tag dell'utente da utilizzare per l'api Web
        /// </summary>
        public String LinguaTagIetf { get; set; }

        /// <summary>
        /// Username dell'utente per la notifica della fine schedulazione (la notifica viene realizzata solo se ci sono username nella lista)
        /// </summary>
        public List<String> NotificaUsernames { get; set; } = new List<String>();

        /// <summary>
        /// Utente schedulazione
        /// </summary>
        public Nullable<Int64> UtenteSchedulazioneId { get; set; }
    }
    
}
