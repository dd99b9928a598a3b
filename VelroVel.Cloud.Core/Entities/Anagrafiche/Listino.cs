namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using System.Collections.Generic;
    using VelroVel.Cloud.Core.Entities.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    /// <summary>
    /// Rappresenta l'entità Listino.
    /// </summary>
    public class Listino : BaseAziendaAnagraficaEntity, IIsPredefinitoEntity
    {
        /// <summary>
        /// Initialises both detail collections empty so prices can be added before the price list
        /// is saved.
        /// </summary>
        public Listino()
        {
            this.ListinoDettagli = new HashSet<ListinoDettaglio>();
            this.ListinoDettagliPrezziMassimi = new HashSet<ListinoDettaglioPrezzoMassimo>();
        }

        /// <summary>
        /// Gets or sets the TipologiaListinoType.
        /// </summary>
        public TipologiaListinoType TipologiaListinoType { get; set; }

        /// <summary>
        /// Gets or sets the ListinoPadre.
        /// </summary>
        public virtual Listino ListinoPadre { get; set; }

        /// <summary>
        /// Gets or sets the ListinoPadreId.
        /// </summary>
        public Nullable<long> ListinoPadreId { get; set; }

        /// <summary>
        /// Gets or sets the Valuta.
        /// </summary>
        public virtual Valuta Valuta { get; set; }

        /// <summary>
        /// Gets or sets the ValutaId.
        /// </summary>
        public Nullable<long> ValutaId { get; set; }

        /// <summary>
        /// Gets or sets the DataInizioValidita.
        /// </summary>
        public Nullable<DateTime> DataInizioValidita { get; set; }

        /// <summary>
        /// Gets or sets the DataFineValidita.
        /// </summary>
        public Nullable<DateTime> DataFineValidita { get; set; }

        /// <summary>
        /// Gets or sets the IsPredefinito.
        /// </summary>
        public bool IsPredefinito { get; set; }

        /// <summary>
        /// Marks the price list as usable by the web channel.
        /// </summary>
        public bool IsWeb { get; set; }

        /// <summary>
        /// Default among the web price lists, kept apart from IsPredefinito, which serves the other
        /// channels.
        /// </summary>
        public bool IsWebPredefinito { get; set; }

        /// <summary>
        /// Gets or sets the Note.
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Gets or sets the ListinoDettagli.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<ListinoDettaglio> ListinoDettagli { get; set; }

        /// <summary>
        /// Gets or sets the ListinoDettagliPrezziMassimi.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<ListinoDettaglioPrezzoMassimo> ListinoDettagliPrezziMassimi { get; set; }
    }

}
