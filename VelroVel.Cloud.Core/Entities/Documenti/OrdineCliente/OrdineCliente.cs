using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;

namespace VelroVel.Cloud.Core.Entities.Documenti.OrdineCliente
{
    /// <summary>
    /// Transport details for a customer order; a separate type from the other transport entities so
    /// it gets its own mapping.
    /// </summary>
    public class OrdineClienteTrasporto : BaseTrasportoDocumentoEntity
    {
        #region Constructors
        /// <summary>
        /// Only chains to the base constructor.
        /// </summary>
        public OrdineClienteTrasporto() : base()
        {
        }
        #endregion Constructors
    }

    /// <summary>
    /// Header of a customer order. It has the same state, date and transport fields as the supplier
    /// order, but no reference customer or destination fields.
    /// </summary>
    public class OrdineCliente : BaseTestataDocumentoEntity
    {

        #region Constructors

        /// <summary>
        /// Runs the base header constructor before the row collection is created.
        /// </summary>
        public OrdineCliente() : base()
        {
            // Starts empty so that rows can be attached to an unsaved order without a null check.
            OrdiniClientiDettagli = new HashSet<OrdineClienteDettaglio>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Non-nullable enum; an order whose state is never set keeps the enum's default value.
        /// </summary>
        public StatoOrdineType StatoOrdineType { get; set; }


        /// <summary>
        /// Data consegna effettiva di un ordine.
        /// </summary>
        public DateTime? DataConsegna { get; set; }


        /// <summary>
        /// Data spedizione ordine
        /// </summary>
        public DateTime? DataSpedizione { get; set; }


        /// <summary>
        /// Nota che la validità dell'offerta è da intendersi fino ad esaurimento scorte
        /// </summary>
        public string NoteValiditaOfferta { get; set; }


        /// <summary>
        /// DettaglioTrasporto su ordine
        /// </summary>
        public virtual OrdineClienteTrasporto OrdineClienteTrasporto { get; set; }

        /// <summary>
        /// Id di OrdineTrasporto
        /// </summary>
        public long? OrdineClienteTrasportoId { get; set; }

        /// <summary>
        /// Dettagli dell'ordine
        /// </summary>
        public virtual ICollection<OrdineClienteDettaglio> OrdiniClientiDettagli { get; set; }

        #endregion Properties

    }
}
