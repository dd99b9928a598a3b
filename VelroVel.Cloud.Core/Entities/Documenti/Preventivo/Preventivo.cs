using VelroVel.Cloud.Core.Entities.Documenti.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Documenti.Preventivo
{
    /// <summary>
    /// Entità per la testata del preventivo acquisito in app mobile
    /// </summary>
    public class Preventivo : BaseTestataDocumentoEntity
    {
        #region Constructors

        /// <summary>
        /// Runs the base document-header constructor first, so any setup done there happens before
        /// the row collection is created.
        /// </summary>
        public Preventivo() : base()
        {
            // The collection is created up front so a new quote can take rows before it is saved;
            // without it, adding a row to an unsaved quote would throw a null reference. Entity
            // Framework may replace this set with its own collection when the quote is loaded.
            PreventivoDettagli = new HashSet<PreventivoDettaglio>();
        }

        #endregion

        #region Properties




        /// <summary>
        /// Data richiesta da parte del cliente
        /// </summary>
        public DateTime? DataRichiestaCliente { get; set; }

        /// <summary>
        /// Data in cui viene data la risposta del cliente
        /// </summary>
        public DateTime? DataRispostaCliente { get; set; }

        /// <summary>
        /// Data creazione stampa
        /// </summary>
        public DateTime? DataCreazStampa { get; set; }

        /// <summary>
        /// Data di modifica della stampa
        /// </summary>
        public DateTime? DataModStampa { get; set; }

        /// <summary>
        /// Data di creazione della mail 
        /// </summary>
        public DateTime? DataCreazMail { get; set; }

        /// <summary>
        /// Data di modifica della mail 
        /// </summary>
        public DateTime? DataModMail { get; set; }

        /// <summary>
        /// Nota che la validità dell'offerta è da intendersi fino ad esaurimento scorte
        /// </summary>
        public string NoteValiditaOfferta { get; set; }


        /// <summary>
        /// DettaglioTrasporto sul preventivo
        /// </summary>
        public virtual PreventivoTrasporto PreventivoTrasporto { get; set; }

        /// <summary>
        /// Id di PreventivoTrasporto
        /// </summary>
        public long? PreventivoTrasportoId { get; set; }

        /// <summary>
        /// Dettagli del documento
        /// </summary>
        public virtual ICollection<PreventivoDettaglio> PreventivoDettagli { get; set; }


        /// <summary>
        /// Data consegna effettiva di una preventivo.
        /// </summary>
        public DateTime? DataConsegna { get; set; }


        #endregion Properties
    }
}
