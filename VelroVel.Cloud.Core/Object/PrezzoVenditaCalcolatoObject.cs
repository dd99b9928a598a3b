using VelroVel.Cloud.Core.Object.Importo;
using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe contenente i dati utili per creare un messaggio di risultato per il calcolo del prezzo di vendita
    /// </summary>
    public class PrezzoVenditaCalcolatoObject
    {
        /// <summary>
        /// Importo
        /// </summary>
        public ImportoCalcolatoObject ImportoCalcolatoObject { get; set; }

        /// <summary>
        /// Id dell'imposta
        /// </summary>
        public Nullable<Int64> ImpostaId { get; set; }

        /// <summary>
        /// Codice dell'imposta
        /// </summary>
        public String ImpostaCodice { get; set; }

        /// <summary>
        /// Descrizione dell'imposta
        /// </summary>
        public String ImpostaDescrizione { get; set; }

        /// <summary>
        /// Percentuale dell'imposta
        /// </summary>
        public Nullable<Decimal> ImpostaPercentuale { get; set; }

        /// <summary>
        /// Id del listino
        /// </summary>
        public Nullable<Int64> ListinoId { get; set; }

        /// <summary>
        /// Codice del listino
        /// </summary>
        public String ListinoCodice { get; set; }

        /// <summary>
        /// Descrizione del listino
        /// </summary>
        public String ListinoDescrizione { get; set; }

        /// <summary>
        /// Tipo operazione utilizzata per recuperare il prezzo (SoloX o Prossimo)
        /// </summary>
        public FwkEnumeratori.RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }

        /// <summary>
        /// Informazioni aggiuntive
        /// </summary>
        public String Info { get; set; }
    }
}
