using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe contenente le informazioni per effettuare un aggiornamento massivo di un dato record
    /// </summary>
    public class AggiornamentoMassivoObject
    {
        /// <summary>
        /// Id del record da aggiornare
        /// </summary>
        public Int64 RecordId { get; set; }

        /// <summary>
        /// Campi values contenenti i campi da aggiornare
        /// </summary>
        public List<CampoValoreObject> CampiValori { get; set; }
    }
}
