using System;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe contenente le informazioni necessaria per restituire un oggetto utilizzabile nella stampa
    /// </summary>
    public class ReportDataObject
    {
        /// <summary>
        /// Nome delle query
        /// </summary>
        public String DataSourceName { get; set; }

        /// <summary>
        /// Dati delle query
        /// </summary>
        public object DataSourceData { get; set; }

        /// <summary>
        /// Task id
        /// </summary>
        public Nullable<Int32> TaskId { get; set; }

        /// <summary>
        /// Indica se l'esecuzione delle query è andata a buon fine.
        /// </summary>
        public Boolean IsEsitoQueryOk { get; set; }
    }
}
