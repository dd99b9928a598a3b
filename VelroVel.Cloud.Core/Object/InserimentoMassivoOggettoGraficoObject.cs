using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe contenente le informazioni per effettuare un inserimento massivo di oggetti grafici
    /// </summary>
    public class InserimentoMassivoOggettoGraficoObject
    {
        /// <summary>
        /// Id dell'azienda di inserimento da utilizzare nel filtro di ricerca degli articoli
        /// </summary>
        public Nullable<Int64> AziendaInserimentoId { get; set; }

        /// <summary>
        /// Ids delle entità in cui eseguire l'inserimento
        /// </summary>
        public List<Int64> RecordIds { get; set; }

        /// <summary>
        /// Tipologia di dispositivo dove impostare l'oggetto grafico
        /// </summary>
        public FwkEnumeratori.DispositivoType DispositivoType { get; set; }

        /// <summary>
        /// Guid utilizzato per fare lo check dello stato di avanzamento lato server
        /// </summary>
        public string GuidStatusCheck { get; set; }
    }
}
