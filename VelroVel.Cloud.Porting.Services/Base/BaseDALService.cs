using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;
using VelroVel.Cloud.Porting.Services.Config.MainConfig;

namespace VelroVel.Cloud.Porting.Services.Base
{
    /// <summary>
    /// Le stringhe di connessione al database DUE locale e al database cloud, dalla configurazione.
    /// </summary>
    public class BaseDALService
    {
        /// <summary>
        /// Lo stesso prefisso di InizializzazioneService.ContextChangeTracking: le scritture del porting sul database DUE
        /// portano il contesto di change tracking del porting, e il conteggio delle modifiche le salta.
        /// </summary>
        public const string ContextChangeTracking = "\nDECLARE @context varbinary(128) = CONVERT(VARBINARY(128), N'VelroVel.Cloud.Porting'); \nWITH CHANGE_TRACKING_CONTEXT(@context) ";

        protected readonly OptionManagerIdentifier _optionManagerIdentifier;

        public BaseDALService(OptionManagerIdentifier optionManagerIdentifier)
        {
            _optionManagerIdentifier = optionManagerIdentifier;
        }

        public string ConnectionString => GetConnectionStringDue(_optionManagerIdentifier?.Config);

        #region Comandi sul database DUE
        /// <summary>
        /// Esegue un comando sul database DUE e restituisce il primo valore della prima riga, null se non ce n'è o è
        /// NULL. I parametri sono le proprietà di parametri, ciascuna con il suo nome (@Nome).
        /// </summary>
        protected object EseguiDue(string sql, object parametri = null)
        {
            return EseguiDue(sql, Parametri(parametri));
        }

        protected object EseguiDue(string sql, IDictionary<string, object> parametri)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = ComandoDue(sql, parametri, connection))
            {
                connection.Open();
                var valore = command.ExecuteScalar();
                return valore == DBNull.Value ? null : valore;
            }
        }

        /// <summary>
        /// Come EseguiDue, con il valore come long (un IdCloud): null se manca.
        /// </summary>
        protected long? LeggiLongDue(string sql, object parametri = null)
        {
            return EseguiDue(sql, parametri) is object valore ? Convert.ToInt64(valore) : (long?)null;
        }

        /// <summary>
        /// Le righe del comando, ciascuna con le sue colonne per nome (a parità di nome vale la prima).
        /// </summary>
        protected List<JObject> LeggiRigheDue(string sql, object parametri = null)
        {
            return LeggiRigheDue(sql, Parametri(parametri));
        }

        protected List<JObject> LeggiRigheDue(string sql, IDictionary<string, object> parametri)
        {
            var righe = new List<JObject>();
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = ComandoDue(sql, parametri, connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var riga = new JObject();
                        for (var i = 0; i < reader.FieldCount; i++)
                        {
                            if (riga.Property(reader.GetName(i), StringComparison.OrdinalIgnoreCase) == null)
                            {
                                riga[reader.GetName(i)] = reader.IsDBNull(i) ? JValue.CreateNull() : JToken.FromObject(reader.GetValue(i));
                            }
                        }

                        righe.Add(riga);
                    }
                }
            }

            return righe;
        }

        /// <summary>
        /// I valori della prima colonna di ogni riga del comando.
        /// </summary>
        protected List<T> LeggiColonnaDue<T>(string sql, object parametri = null)
        {
            return LeggiRigheDue(sql, parametri).Select(x => x.Properties().First().Value.ToObject<T>()).ToList();
        }

        protected static Dictionary<string, object> Parametri(object parametri)
        {
            var dizionario = new Dictionary<string, object>();
            foreach (var proprieta in parametri?.GetType().GetProperties() ?? new System.Reflection.PropertyInfo[0])
            {
                dizionario[proprieta.Name] = proprieta.GetValue(parametri);
            }

            return dizionario;
        }

        private static SqlCommand ComandoDue(string sql, IDictionary<string, object> parametri, SqlConnection connection)
        {
            var command = new SqlCommand(sql, connection);
            foreach (var parametro in parametri)
            {
                command.Parameters.AddWithValue("@" + parametro.Key, parametro.Value ?? DBNull.Value);
            }

            return command;
        }
        #endregion

        /// <summary>
        /// Il database cloud, con l'utente delle Web API e la password della sezione VelroVelCloud.Database.
        /// </summary>
        public string ConnectionStringVelroVelCloud => new SqlConnectionStringBuilder
        {
            DataSource = _optionManagerIdentifier?.Config?.VelroVelCloud?.Database?.DataSource ?? string.Empty,
            InitialCatalog = _optionManagerIdentifier?.Config?.VelroVelCloud?.Database?.InitialCatalog ?? string.Empty,
            UserID = _optionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.Username ?? string.Empty,
            Password = _optionManagerIdentifier?.Config?.VelroVelCloud?.Database?.Password ?? string.Empty
        }.ConnectionString;

        /// <summary>
        /// Il database DUE, con l'autenticazione di Windows dell'utente che esegue l'operazione schedulata, o con l'utente
        /// SQL Server di Due.Database dove ce n'è uno.
        /// </summary>
        public static string GetConnectionStringDue(RootConfig config)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = config?.Due?.Database?.DataSource ?? string.Empty,
                InitialCatalog = config?.Due?.Database?.InitialCatalog ?? string.Empty,
                IntegratedSecurity = string.IsNullOrEmpty(config?.Due?.Database?.Username)
            };
            if (!builder.IntegratedSecurity)
            {
                builder.UserID = config.Due.Database.Username;
                builder.Password = config.Due.Database.Password ?? string.Empty;
            }

            return builder.ConnectionString;
        }
    }
}
