using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe contenente le informazioni per effettuare una modifica massiva
    /// </summary>
    public class ModificheMassiveObject
    {
        /// <summary>
        /// Id dell'azienda di inserimento da utilizzare nel filtro di ricerca degli articoli
        /// </summary>
        public Nullable<Int64> AziendaInserimentoId { get; set; }

        /// <summary>
        /// Ids delle entità in cui eseguire l'aggiornamento
        /// </summary>
        public List<Int64> RecordIds { get; set; }

        /// <summary>
        /// Campi values contenenti i campi da aggiornare
        /// </summary>
        public List<CampoValoreObject> CampiValori { get; set; }

        /// <summary>
        /// Guid utilizzato per fare lo check dello stato di avanzamento lato server
        /// </summary>
        public string GuidStatusCheck { get; set; }
    }
}
