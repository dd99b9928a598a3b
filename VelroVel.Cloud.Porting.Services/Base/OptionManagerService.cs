/*
 * Maps each property to a named row of the DUE settings table through nameof, so renaming a
 * property changes which row it reads. An Option<T> holds only a connection string and that key.
 * OptionValue queries on every read and converts the text with Converti. SetDbValue updates or
 * inserts the row, either on its own connection or inside the caller's transaction.
 */
using log4net;
using System;
using System.Data.SqlClient;
using System.Globalization;

namespace VelroVel.Cloud.Porting.Services.Base
{
    /// <summary>
    /// Le opzioni del porting salvate nella tabella DUE tabImpostazioni, una riga per opzione con il nome in
    /// descrizione e il valore in Valore.
    /// </summary>
    public class OptionManagerService
    {
        private readonly OptionManagerIdentifier _optionManagerIdentifier;

        public OptionManagerService(OptionManagerIdentifier optionManagerIdentifier)
        {
            _optionManagerIdentifier = optionManagerIdentifier;
        }

        #region Change tracking
        /// <summary>
        /// These properties are expression-bodied, so each access runs Get again and returns a new
        /// Option&lt;T&gt;. No value is cached, and the database is queried only when OptionValue
        /// is read.
        /// </summary>
        public Option<long?> CHANGE_TRACKING_LAST_VERSION => Get<long?>(nameof(CHANGE_TRACKING_LAST_VERSION));
        public Option<long?> CHANGE_TRACKING_UPLOADDOCUMENTI_LAST_VERSION => Get<long?>(nameof(CHANGE_TRACKING_UPLOADDOCUMENTI_LAST_VERSION));
        public Option<long?> CHANGE_TRACKING_DOWNLOAD_LAST_VERSION => Get<long?>(nameof(CHANGE_TRACKING_DOWNLOAD_LAST_VERSION));
        /// <summary>
        /// For string options Converti trims the stored text, so " abc " comes back as "abc" and
        /// whitespace-only text comes back as null.
        /// </summary>
        public Option<string> CHANGE_TRACKING_UPLOAD_ENTITA_LAST_PROCESSED_VERSIONS => Get<string>(nameof(CHANGE_TRACKING_UPLOAD_ENTITA_LAST_PROCESSED_VERSIONS));
        public Option<string> CHANGE_TRACKING_UPLOADDOCUMENTI_ENTITA_LAST_PROCESSED_VERSIONS => Get<string>(nameof(CHANGE_TRACKING_UPLOADDOCUMENTI_ENTITA_LAST_PROCESSED_VERSIONS));
        #endregion

        #region DUE
        /// <summary>
        /// For int options a missing row, a NULL Valore and a blank Valore all give 0, the same as
        /// a stored "0". The long? options give null in those cases instead.
        /// </summary>
        public Option<int> IdMagazzinoCorrente => Get<int>(nameof(IdMagazzinoCorrente));
        /// <summary>
        /// Bool options read true for "1" or any casing of "true". The values "0" and "false", and
        /// any other text such as "yes", read false instead of throwing.
        /// </summary>
        public Option<bool> CurrentWarehouseIsLocked => Get<bool>(nameof(CurrentWarehouseIsLocked));
        public Option<int> Varianti_LivelliAttivi => Get<int>(nameof(Varianti_LivelliAttivi));
        public Option<int> Fidelity_MotoreCalcoloOnline => Get<int>(nameof(Fidelity_MotoreCalcoloOnline));
        public Option<int> Coupon_MotoreCalcoloOnline => Get<int>(nameof(Coupon_MotoreCalcoloOnline));
        public Option<string> ZefiroUrlScontrinoDigitale => Get<string>(nameof(ZefiroUrlScontrinoDigitale));
        public Option<bool> pulsanteFormato_1_visibile => Get<bool>(nameof(pulsanteFormato_1_visibile));
        public Option<bool> pulsanteFormato_2_visibile => Get<bool>(nameof(pulsanteFormato_2_visibile));
        public Option<bool> pulsanteFormato_3_visibile => Get<bool>(nameof(pulsanteFormato_3_visibile));
        public Option<bool> pulsanteFormato_4_visibile => Get<bool>(nameof(pulsanteFormato_4_visibile));
        public Option<bool> pulsanteFormato_5_visibile => Get<bool>(nameof(pulsanteFormato_5_visibile));
        public Option<bool> pulsanteFormato_6_visibile => Get<bool>(nameof(pulsanteFormato_6_visibile));
        public Option<bool> pulsanteFormato_7_visibile => Get<bool>(nameof(pulsanteFormato_7_visibile));
        public Option<string> pulsanteFormato_3_testoPulsante => Get<string>(nameof(pulsanteFormato_3_testoPulsante));
        public Option<string> pulsanteFormato_4_testoPulsante => Get<string>(nameof(pulsanteFormato_4_testoPulsante));
        public Option<string> pulsanteFormato_5_testoPulsante => Get<string>(nameof(pulsanteFormato_5_testoPulsante));
        public Option<string> pulsanteFormato_6_testoPulsante => Get<string>(nameof(pulsanteFormato_6_testoPulsante));
        #endregion

        #region Porting
        public Option<long?> DUEBITCLOUD_IDCLOUD_UNITAMISURATIPO_PERSONALIZZATA => Get<long?>(nameof(DUEBITCLOUD_IDCLOUD_UNITAMISURATIPO_PERSONALIZZATA));
        public Option<bool> DUEBITCLOUDPORTING_REFRESHEDALIQUOTE => Get<bool>(nameof(DUEBITCLOUDPORTING_REFRESHEDALIQUOTE));
        public Option<bool> DUEBITCLOUDPORTING_REFRESHEDDATIULTERIORIDATI => Get<bool>(nameof(DUEBITCLOUDPORTING_REFRESHEDDATIULTERIORIDATI));
        public Option<bool> DUEBITCLOUDPORTING_REFRESHEDTABPREZZIVENDITA => Get<bool>(nameof(DUEBITCLOUDPORTING_REFRESHEDTABPREZZIVENDITA));
        public Option<string> VelroVelCloudPorting_TokenServer => Get<string>(nameof(VelroVelCloudPorting_TokenServer));
        #endregion

        private Option<T> Get<T>(string descrizione)
        {
            return new Option<T>(new BaseDALService(_optionManagerIdentifier).ConnectionString, descrizione);
        }
    }

    /// <summary>
    /// Un'opzione di tabImpostazioni: OptionValue la legge ogni volta dal database, SetDbValue la scrive (e la crea se
    /// manca) con il contesto di change tracking del porting, così che la scrittura non torni come modifica da caricare.
    /// </summary>
    public class Option<T>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Option<T>));

        private readonly string _connectionString;
        private readonly string _descrizione;

        public Option(string connectionString, string descrizione)
        {
            _connectionString = connectionString;
            _descrizione = descrizione;
        }

        /// <summary>
        /// ExecuteScalar returns null when no row matches, and the as-string cast turns both that
        /// null and a DBNull Valore into null, which Converti maps to default. TOP 1 has no ORDER
        /// BY, so when rows share a descrizione the returned one is not fixed.
        /// </summary>
        public T OptionValue
        {
            get
            {
                using (var connection = new SqlConnection(_connectionString))
                using (var command = new SqlCommand("SELECT TOP 1 Valore FROM tabImpostazioni WHERE descrizione = @descrizione", connection))
                {
                    command.Parameters.AddWithValue("@descrizione", _descrizione);
                    connection.Open();
                    return Converti(command.ExecuteScalar() as string);
                }
            }
        }

        /// <summary>
        /// Only SqlException is caught; other exception types still reach the caller.
        /// </summary>
        public void SetDbValue(T value, SqlTransaction transaction = null)
        {
            // A null value becomes DBNull and a bool is stored as 1 or 0. Anything else goes
            // through invariant formatting, so 12.5m is written as "12.5" whatever the machine
            // culture.
            object valore = value == null ? (object)DBNull.Value : Convert.ToString(value is bool b ? (b ? 1 : 0) : (object)value, CultureInfo.InvariantCulture);
            // Runs an update followed by a conditional insert. An existing row is updated, and the
            // NOT EXISTS check then skips the insert. A missing row gives the update nothing to
            // change, and the insert creates it. @context is not added as a parameter here, so the
            // ContextChangeTracking prefix must declare it.
            string commandText = BaseDALService.ContextChangeTracking +
                                 "UPDATE tabImpostazioni SET Valore = @valore WHERE descrizione = @descrizione;" +
                                 "\nWITH CHANGE_TRACKING_CONTEXT(@context) INSERT INTO tabImpostazioni (descrizione, Valore) SELECT @descrizione, @valore WHERE NOT EXISTS (SELECT 1 FROM tabImpostazioni WHERE descrizione = @descrizione);";

            // With a transaction, the connection belongs to the caller and is already open, so it
            // is neither opened nor disposed here. Otherwise the method owns a new connection for
            // this single call.
            var connection = transaction?.Connection ?? new SqlConnection(_connectionString);
            try
            {
                using (var command = new SqlCommand(commandText, connection, transaction))
                {
                    command.Parameters.AddWithValue("@descrizione", _descrizione);
                    command.Parameters.AddWithValue("@valore", valore);
                    if (transaction == null) connection.Open();
                    command.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                // I chiamanti salvano le versioni anche nella gestione di un errore, che può essere proprio il database
                // DUE che non risponde: la scrittura mancata è registrata e l'errore resta quello di partenza.
                Log.Warn($"Impostazione {_descrizione} non salvata.", e);
            }
            finally
            {
                if (transaction == null) connection.Dispose();
            }
        }

        /// <summary>
        /// Valore è testo: i booleani sono salvati come 1/0 (o True/False), i numeri in formato invariante.
        /// </summary>
        internal static T Converti(string valore)
        {
            // Unwraps Nullable, so long? converts as long: "42" becomes 42L, which then unboxes
            // into the long? result.
            var tipo = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (string.IsNullOrWhiteSpace(valore))
                return default;
            if (tipo == typeof(bool))
                return (T)(object)(valore.Trim() == "1" || bool.TryParse(valore.Trim(), out var b) && b);
            // Text that does not parse for the target type, such as "12.5" for int, throws
            // FormatException, which escapes through OptionValue.
            return (T)Convert.ChangeType(valore.Trim(), tipo, CultureInfo.InvariantCulture);
        }
    }
}
