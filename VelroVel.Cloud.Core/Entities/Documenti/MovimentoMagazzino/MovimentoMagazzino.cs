using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Documenti.MovimentoMagazzino
{
    /// <summary>
    /// Collegamento di appartenenza tra dettaglio collegato padre e figlio
    /// Ordine cliente Spedizione DDT Fattura
    /// In pratica è l'id dei dettagli dei documenti legati
    /// </summary>
    public class MovimentoMagazzinoDettaglioCollegato : BaseAziendaEntity
    {
        /// <summary>
        /// Figlio. Il figlio può essere l'unico elemento non nullabile in quanto contiene l'identificativo della riga che è collegata al movimento di magazzino
        /// </summary>
        public virtual MovimentoMagazzinoDettaglio MovimentoMagazzinoDettaglioFiglio { get; set; }

        /// <summary>
        /// Id figlio
        /// </summary>
        public long? MovimentoMagazzinoDettaglioFiglioId { get; set; }

        /// <summary>
        /// Padre
        /// </summary>
        public virtual MovimentoMagazzinoDettaglio MovimentoMagazzinoDettaglioPadre { get; set; }

        /// <summary>
        /// Id padre
        /// </summary>
        public long? MovimentoMagazzinoDettaglioPadreId { get; set; }
    }

    /// <summary>
    /// Collegamento di appartenenza tra un movimento magazzino padre e uno figlio
    /// Ordine cliente Spedizione DDT Fattura
    /// </summary>
    public class MovimentoMagazzinoCollegato : BaseAziendaEntity
    {
        /// <summary>
        /// Padre
        /// </summary>
        public virtual MovimentoMagazzino MovimentoMagazzinoPadre { get; set; }

        /// <summary>
        /// Id padre
        /// </summary>
        public long? MovimentoMagazzinoPadreId { get; set; }

        /// <summary>
        /// Figlio
        /// </summary>
        public virtual MovimentoMagazzino MovimentoMagazzinoFiglio { get; set; }

        /// <summary>
        /// Id figlio
        /// </summary>
        public long? MovimentoMagazzinoFiglioId { get; set; }
    }


    /// <summary>
    /// Entità per la testata del movimento magazzino = DDT o Spedizione
    /// </summary>
    public class MovimentoMagazzino : BaseTestataDocumentoEntity
    {
        #region Constructors

        /// <summary>
        /// Runs the base header constructor before the row collection is created.
        /// </summary>
        public MovimentoMagazzino() : base()
        {
            // Starts empty so a new delivery note or shipment can take rows before its first save.
            MovimentoMagazzinoDettagli = new HashSet<MovimentoMagazzinoDettaglio>();
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Dettaglio del documento
        /// </summary>
        public virtual ICollection<MovimentoMagazzinoDettaglio> MovimentoMagazzinoDettagli { get; set; }


        /// <summary>
        /// DettaglioTrasporto su ordine cliente
        /// </summary>
        public virtual MovimentoMagazzinoTrasporto MovimentoMagazzinoTrasporto { get; set; }

        /// <summary>
        /// Id di DettaglioTrasporto
        /// </summary>
        public long? MovimentoMagazzinoTrasportoId { get; set; }






        /// <summary>
        /// Data di riferimento
        /// </summary>
        public DateTime? DataRiferimentoDdt { get; set; }

        /// <summary>
        /// Numero di riferimento
        /// </summary>
        public string RiferimentoDdt { get; set; }

        /// <summary>
        /// Data di riferimento
        /// </summary>
        public DateTime? DataRiferimentoFattura { get; set; }

        /// <summary>
        /// Numero di riferimento
        /// </summary>
        public string RiferimentoFattura { get; set; }


        /// <summary>
        /// Per collegamento ordini clienti fondamentale per l'evasione degli stessi.
        /// In questo modo ordine, spedizione e fatture saremo tutti collegati da una stessa testata
        /// </summary>


        public virtual MovimentoMagazzinoCollegato MovimentoMagazzinoCollegato { get; set; }

        /// <summary>
        /// Id di MovimentoMagazzinoCollegato
        /// </summary>
        public long? MovimentoMagazzinoCollegatoId { get; set; }
        #endregion Properties
    }

    /// <summary>
    /// Entità per il trasporto del movimento magazzino = DDT o Spedizione
    /// </summary>
    public class MovimentoMagazzinoTrasporto : BaseTrasportoDocumentoEntity
    {
        #region Constructors
        /// <summary>
        /// Only chains to the base constructor; the type exists so that warehouse-movement
        /// transport gets its own mapping.
        /// </summary>
        public MovimentoMagazzinoTrasporto() : base()
        {
        }
        #endregion Constructors
    }
}
