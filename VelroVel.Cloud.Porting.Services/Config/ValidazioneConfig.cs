using System.Collections.Generic;

namespace VelroVel.Cloud.Porting.Services.Config
{
    /// <summary>
    /// Le query di validazione eseguite prima di AllTablesSql: ognuna restituisce la colonna Risultato, e
    /// MessaggioErrore ({0}) dice cosa non va.
    /// </summary>
    public class ValidazioneConfig
    {
        public List<QueryValidazione> QueriesValidazione { get; set; } = new List<QueryValidazione>();

        public class QueryValidazione
        {
            public bool IsImporta { get; set; }
            public int Ordinamento { get; set; }
            public string Query { get; set; }
            public string MessaggioErrore { get; set; }
        }
    }
}
