/*
 * Copies a configured, ordered list of tables from the source database
 * (`_service.ConnectionString`) into the cloud database (`ConnectionStringVelroVelCloud`) with
 * SqlBulkCopy. For each table it then runs that table's configured update queries and marks the
 * table as done in the JSON table config. `Execute` sets the order: it fixes and validates source
 * data, starts a SignalR hub connection for progress notifications, and loops over the tables. At
 * the end it stores the current change-tracking version and stops the hub connection. Every SQL
 * text comes from configuration as a template, and `QueryReplacer` fills its @ placeholders.
 * `_cloudPortingType` is assigned in `Execute` and read later when update queries are built, so
 * `Execute` must run first.
 */
using AutoMapper;

using Microsoft.AspNet.SignalR.Client;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Text;

using VelroVel.Cloud.Core.Dto.Abilitazione.GruppoAbilitativo;
using VelroVel.Cloud.Core.Dto.Abilitazione.GruppoAbilitativoDettaglio;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Notifications;
using VelroVel.Cloud.Porting.RestClient.Base;
using VelroVel.Cloud.Porting.RestClient.Portale;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config;
using VelroVel.Cloud.Porting.Services.Config.MainConfig;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;

namespace VelroVel.Cloud.Porting.RestClient
{
  /// <summary>
  /// One porting pass. The services are built once in the constructor and shared by every table
  /// processed in `Execute`.
  /// </summary>
  public class AllTablesSql : BaseOperationDownload
  {
    #region Private Fields

    /// <summary>
    /// The single source of configuration for this class: the main config, the table list, the
    /// query templates, the validation queries and the group details.
    /// </summary>
    private readonly OptionManagerIdentifier _optionManagerIdentifier;

    private readonly BaseDALService _service;

    private readonly RestSharpBaseService _restSharpBaseService;

    private readonly ChangeTrackingPortingService _changeTrackingPortingService;

    /// <summary>
    /// Chosen by the caller of `Execute`. It selects which table flag filters the list and whether
    /// update queries get the XACT_ABORT transaction wrapper.
    /// </summary>
    private CloudPortingType _cloudPortingType;

    #endregion Private Fields

    #region Private Properties

    /// <summary>
    /// Assigned in `ConnectSignalrAsync` before `Start` is awaited. Notification calls go through
    /// `?.`, so a missing proxy means no notification is sent.
    /// </summary>
    private IHubProxy SignalRHubProxy { get; set; }

    private HubConnection SignalRConnection { get; set; }

    #endregion Private Properties

    #region Instace Constructor

    /// <summary>
    /// All three services are created from the same identifier. The web API address and client
    /// identifier are read with `?.`, so a missing config section passes nulls instead of throwing
    /// here.
    /// </summary>
    public AllTablesSql(OptionManagerIdentifier optionManagerIdentifier)
    {
      _optionManagerIdentifier = optionManagerIdentifier;
      _service = new BaseDALService(_optionManagerIdentifier);
      _restSharpBaseService = new RestSharpBaseService(optionManagerIdentifier,
        optionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.WebApiAddress,
        optionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.ClientIdentifier);
      _changeTrackingPortingService = new ChangeTrackingPortingService(_optionManagerIdentifier);
    }

    #endregion Instace Constructor

    #region Public Methods

    public void Execute(CloudPortingType cloudPortingType)
    {
      #region Read parameters

      _cloudPortingType = cloudPortingType;

      #endregion Read parameters

      #region Validazione Pre-Porting

      // Runs first and throws `FwkException` on the first failing validation, so no table is
      // copied when validation fails.
      ValidazionePreporting();

      #endregion Validazione Pre-Porting

      #region SignalR

      // `async void` returns at its first await, so the table loop can start while the hub
      // connection is still being established.
      ConnectSignalrAsync();

      #endregion SignalR

      #region Estraggo la lista delle tabelle da portare

      List<TableImportObject> tableImportObjects = null;
      // Both branches build the list the same way and differ only in the flag tested. For example,
      // a table with `IsImporta` true, `IsAllTablesSql` true and `IsAllTablesSqlUpdate` false is
      // ported only in `AllTablesSql` mode.
      switch (_cloudPortingType)
      {
        case CloudPortingType.AllTablesSql:
          // `Ordinamento` sets the processing order. Entries whose `IsImporta` was cleared by
          // `AggiornaConfigJson` and saved are skipped when the written table config is read
          // again.
          tableImportObjects = _optionManagerIdentifier?
              .TableConfig?.AllTablesSql_PortingTables
            ?.Where(x => x.IsImporta
                         && x.IsAllTablesSql)
            .OrderBy(x => x.Ordinamento)
            .Select(x => new TableImportObject { NomeTabella = x.Tabella, AliasTabella = x.Alias })
            .ToList();
          break;

        case CloudPortingType.AllTablesSqlUpdate:
          tableImportObjects = _optionManagerIdentifier?
                .TableConfig?.AllTablesSql_PortingTables
              ?.Where(x => x.IsImporta
                           && x.IsAllTablesSqlUpdate)
              .OrderBy(x => x.Ordinamento)
              .Select(x => new TableImportObject { NomeTabella = x.Tabella, AliasTabella = x.Alias })
              .ToList();
          break;

        default:
          // Any other porting type is rejected before data is touched, although the validation
          // step has already run by this point.
          throw new ArgumentOutOfRangeException(nameof(_cloudPortingType), _cloudPortingType, null);
      }

      #endregion Estraggo la lista delle tabelle da portare

      // The list is null only when part of the config chain is missing. An empty list skips the
      // loop but still saves the change-tracking version.
      if (tableImportObjects == null) return;

      #region Import

      foreach (TableImportObject tableImportObject in tableImportObjects)
      {
        Console.WriteLine("");
        Console.WriteLine("┌───────────────────────────────────────────────────────────┐");
        // Padding to 60 characters lines up the right border with the 61-character box lines for
        // aliases up to 57 characters. Longer aliases push the border out.
        Console.WriteLine($"│ {tableImportObject.AliasTabella}".PadRight(60) + "│");
        Console.WriteLine("└───────────────────────────────────────────────────────────┘");

        // On failure `BulkInsert` rolls back and rethrows. The exception leaves `Execute`, so
        // later tables, the version save and the SignalR stop do not run.
        BulkInsert(tableImportObject);

        // Runs only after this table's bulk copy has committed, and on the source connection
        // rather than the cloud one.
        ExecuteDueQueryUpdate(tableImportObject?.AliasTabella);

        #region Aggiorna config json

        // Reached only when both the copy and the updates succeeded for this table.
        AggiornaConfigJson(tableImportObject?.AliasTabella);

        #endregion Aggiorna config json
      }

      #endregion Import

      #region Save change_tracking version

      // Read after every table has been copied and updated, then passed back to the same service
      // to be stored.
      var changeTrackingVersion = _changeTrackingPortingService?.GetChangeTrackingCurrentVersion();
      WriteDoubleLogInfo($"CHANGE_TRACKING_LAST_VERSION: {changeTrackingVersion}. Aggiorno tabImpostazioni CHANGE_TRACKING_LAST_VERSION.");
      _changeTrackingPortingService?.SaveChangeTrackingCurrentVersion(changeTrackingVersion);

      #endregion Save change_tracking version

      #region SignalR

      // `SignalRConnection` is assigned synchronously at the start of `ConnectSignalrAsync`, so it
      // is stopped and disposed here even if `Start` failed.
      if (SignalRConnection != null)
      {
        SignalRConnection.Stop();
        SignalRConnection.Dispose();
      }

      #endregion SignalR
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// Two phases. First it fills null purchase-price currencies on the source. Then it runs each
    /// enabled validation query, and any returned row is an error.
    /// </summary>
    private void ValidazionePreporting()
    {
      #region Sistema TabPrezziAcquisto.valuta se null

      // `[@DbNameDue]` is replaced with the source catalog name. The query is built with an empty
      // alias, so `@AziendaId` uses the configured company id. One returned row is enough to
      // trigger the update.
      var verificaPrezziAcquistoList = ExecuteQueryVerifica($"SELECT TOP 1 valuta AS Risultato from [@DbNameDue].[dbo].[TabPrezziAcquisto] where valuta is null").Rows
        .Cast<DataRow>()?
        .Select(dr => Convert.ToString(dr["Risultato"])).ToList();
      if (verificaPrezziAcquistoList != null && verificaPrezziAcquistoList.Any())
      {
        using (SqlConnection cn = new SqlConnection(_service.ConnectionString))
        {
          cn.Open();
          using (SqlCommand cmd = cn.CreateCommand())
          {
            // `COALESCE` takes the supplier's non-blank currency from tabclienti (matched on
            // `idfornitore`) and falls back to the `ValutaAziendale` setting. For example, a
            // supplier whose currency is blank gets the company currency.
            var query = $@"UPDATE TabPrezziAcquisto
SET valuta = COALESCE(
    (SELECT TOP 1 valuta 
     FROM tabclienti 
     WHERE tabclienti.idcliente = TabPrezziAcquisto.idfornitore 
       AND LTRIM(RTRIM(valuta)) <> '' 
       AND valuta IS NOT NULL),
    (SELECT TOP 1 Valore 
     FROM tabimpostazioni 
     WHERE descrizione = 'ValutaAziendale')
)
WHERE valuta IS NULL";

            WriteDoubleLogInfo($"Eseguo query di update -> {query}");

            cmd.CommandText = query;
            // `CommandTimeout` is in seconds, so this allows up to 30000 seconds.
            cmd.CommandTimeout = 30000;
            cmd.CommandType = CommandType.Text;

            var startTime = DateTime.Now;
            cmd.ExecuteNonQuery();
            var secondsElapsed = DateTime.Now.Subtract(startTime).TotalSeconds;

            WriteDoubleLogInfo($"Tempo impiegato: {secondsElapsed:N0} secondi.");
          }
        }
      }

      #endregion Sistema TabPrezziAcquisto.valuta se null

      #region Validazioni config

      // Only validations marked `IsImporta` run, in `Ordinamento` order.
      List<Services.Config.ValidazioneConfig.QueryValidazione> queriesValidazione = _optionManagerIdentifier?.ValidazioneConfig?.QueriesValidazione
              ?.Where(x => x.IsImporta)
              .OrderBy(x => x.Ordinamento)
              .ToList();

      #endregion Validazioni config

      // With no validation config, the method returns before printing the banners.
      if (queriesValidazione == null) return;

      Console.WriteLine("");
      Console.WriteLine("┌────────────────────────┐");
      Console.WriteLine("│ VALIDAZIONI PREPORTING │");
      Console.WriteLine("└────────────────────────┘");

      foreach (var queryValidazione in queriesValidazione)
      {
        // Each validation query must return a column named `Risultato`. Zero rows means the check
        // passed.
        var verificaDati = ExecuteQueryVerifica(queryValidazione.Query).Rows
          .Cast<DataRow>()?
          .Select(dr => Convert.ToString(dr["Risultato"])).ToList();

        if (verificaDati != null && verificaDati.Any())
        {
          Console.WriteLine("┌─────────────────────────────────────────────────┐");
          Console.WriteLine("│ ATTENZIONE: ERRORE IN VALIDAZIONE PREPORTING!!! │");
          Console.WriteLine("└─────────────────────────────────────────────────┘");
          // `MessaggioErrore` is used as a format string with one argument. Rows "A" and "B" give
          // "[A], [B]", and a single row "A" gives "[A]".
          var message = string.Format(queryValidazione.MessaggioErrore,
            verificaDati.Count <= 1
              ? $"[{verificaDati.FirstOrDefault()}]"
              : $"[{string.Join("], [", verificaDati)}]");
          // Stops at the first failing query, so later validations are not run.
          throw new FwkException("ErroreValidazionePorting", message);
        }
      }

      Console.WriteLine("┌───────────────────────────────────┐");
      Console.WriteLine("│ VALIDAZIONE PREPORTING: TUTTO OK. │");
      Console.WriteLine("└───────────────────────────────────┘");
    }

    /// <summary>
    /// Reads the whole source result into memory, then writes it to the destination table inside
    /// one transaction on the cloud connection. Any failure logs the error, rolls back and
    /// rethrows.
    /// </summary>
    private void BulkInsert(TableImportObject tableImportObject)
    {
      if (string.IsNullOrWhiteSpace(tableImportObject.AliasTabella))
        return;

      WriteDoubleLogInfo($"INIZIO CloudBulkInsert: {tableImportObject?.AliasTabella}");

      #region BulkCopy Impostazioni globali

      // These are the global defaults when config is missing: batch size 0 (SqlBulkCopy then sends
      // all rows as a single batch), a notification every 1000 rows and a 30-second timeout.
      var batchsize = _optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.AllTablesSql_BatchSize ?? 0;
      var notifyAfter = _optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.AllTablesSql_NotifyAfter ?? 1000;
      var bulkCopyTimeout = _optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.AllTablesSql_BulkCopyTimeout ?? 30;

      #endregion BulkCopy Impostazioni globali

      #region BulkCopy Impostazioni tabella

      PortingTable portingTable = _optionManagerIdentifier?.TableConfig?.AllTablesSql_PortingTables?
        .FirstOrDefault(x => x.Alias == tableImportObject.AliasTabella);

      // A per-table value overrides the global one only when it is non-null. For example, a global
      // batch of 5000 and a table value of 1000 give 1000.
      batchsize = portingTable?.AllTablesSql_BatchSize ?? batchsize;
      notifyAfter = portingTable?.AllTablesSql_NotifyAfter ?? notifyAfter;
      bulkCopyTimeout = portingTable?.AllTablesSql_BulkCopyTimeout ?? bulkCopyTimeout;

      #endregion BulkCopy Impostazioni tabella

      WriteDoubleLogInfo($"AllTablesSql_BatchSize: {batchsize}");
      WriteDoubleLogInfo($"AllTablesSql_NotifyAfter: {notifyAfter}");
      WriteDoubleLogInfo($"AllTablesSql_BulkCopyTimeout: {bulkCopyTimeout}");

      #region BulkCopy

      using (SqlConnection destinationConnection = new SqlConnection(_service.ConnectionStringVelroVelCloud))
      {
        destinationConnection.Open();
        // The bulk copy is enlisted in this transaction, so completed batches only become
        // permanent at `transaction.Commit`.
        SqlTransaction transaction = destinationConnection.BeginTransaction();

        DataTable dataTable = new DataTable();
        var i = 0;
        try
        {
          DateTime writeStartTime;
          // `CheckConstraints` makes the server check destination constraints while rows are
          // inserted.
          using (SqlBulkCopy bulkCopy = new SqlBulkCopy(destinationConnection, SqlBulkCopyOptions.CheckConstraints, transaction))
          {
            bulkCopy.BatchSize = batchsize;
            bulkCopy.NotifyAfter = notifyAfter;
            bulkCopy.BulkCopyTimeout = bulkCopyTimeout;
            bulkCopy.DestinationTableName = tableImportObject.NomeTabella;

            // Recupero il dato
            var startTime = DateTime.Now;
            // The source read reuses the bulk copy timeout as its command timeout, and its elapsed
            // time is logged separately from the write.
            dataTable = GetDataTableForBulkInsert(tableImportObject.AliasTabella, bulkCopy.BulkCopyTimeout);
            var secondsElapsed = DateTime.Now.Subtract(startTime).TotalSeconds;
            WriteDoubleLogInfo($"Tempo impiegato: {secondsElapsed:N0} secondi.");
            
            // Null only when there is no non-blank query for the alias. Returning from inside the
            // `using` disposes the connection without a commit. An empty result still goes through
            // `WriteToServer` and the commit.
            if (dataTable == null)
            {
              WriteDoubleLogInfo($"CloudBulkInsert {tableImportObject.AliasTabella}: nessun dato trovato.");
              return;
            }

            var totRecords = dataTable.Rows.Count;

            // The handler fires every `notifyAfter` rows, and `i` counts how many times it fired.
            // With `notifyAfter` = 1, `i` equals the number of rows reported as copied, so
            // `Rows[i]` is the next row after the last one reported.
            bulkCopy.SqlRowsCopied +=
              new SqlRowsCopiedEventHandler((sender, eventArgs) =>
              {
                WriteDoubleLogInfo($"CloudBulkInsert {tableImportObject.AliasTabella}: scritti {eventArgs?.RowsCopied:N0} di {totRecords:N0} records.");
                // A failed notification is only logged, so it cannot abort the copy.
                try
                {
                  SignalRHubProxy?.Invoke("SendNotification", new NotificationObject
                    {
                      Messaggio = $"CloudBulkInsert {tableImportObject.AliasTabella}: scritti {eventArgs?.RowsCopied:N0} di {totRecords:N0} records.",
                      Titolo = tableImportObject.AliasTabella,
                      UserNameNotifica = _optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.UserNameNotifica
                    }
                  );
                }
                catch (Exception ex)
                {
                  WriteDoubleLogInfo($"SignlaR notifica: {ex.Message}");
                }

                i++;
              });

            // Write from the source to the destination.
            writeStartTime = DateTime.Now;
            bulkCopy.WriteToServer(dataTable);
          }

          // Committed after the `SqlBulkCopy` is disposed. The elapsed time below therefore
          // includes both the write and the commit.
          transaction.Commit();
          WriteDoubleLogInfo($"FINE CloudBulkInsert {tableImportObject.AliasTabella}. COMMIT eseguito.");
          var writeSecondsElapsed = DateTime.Now.Subtract(writeStartTime).TotalSeconds;
          WriteDoubleLogInfo($"Tempo impiegato: {writeSecondsElapsed:N0} secondi.");
        }
        catch (Exception ex)
        {
          // This checks the global `AllTablesSql_NotifyAfter` value, not the per-table override.
          // If the read failed, `dataTable` is still the empty initial table, `Rows.Count` is 0
          // and the else branch runs.
          if (_optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.AllTablesSql_NotifyAfter == 1
              && i < dataTable.Rows.Count)
          {
            #region Log dell'errore della riga

            StringBuilder errorMessage = new StringBuilder($"Errore bulk insert {tableImportObject.AliasTabella}:{Environment.NewLine}");
            var dataRow = dataTable.Rows[i];
            errorMessage.AppendFormat("Error: {0}{1}", ex.Message, Environment.NewLine);
            errorMessage.AppendFormat("Row data: {0}", Environment.NewLine);
            foreach (DataColumn column in dataTable.Columns)
            {
              errorMessage.AppendFormat("\tColumn {0} - [{1}]{2}",
                column.ColumnName, dataRow[column.ColumnName], Environment.NewLine);
            }

            WriteDoubleLogError(errorMessage.ToString());

            #endregion Log dell'errore della riga
          }
          else
          {
            WriteDoubleLogError($"CloudBulkInsert {tableImportObject.AliasTabella}: Settare la proprietà [Config.VelroVelCloudPorting.Configuration.AllTablesSql_NotifyAfter] a [1] sul file [Velrovel.Cloud.Porting.Config.json] per vedere il record andato in errore.");
          }

          // `Connection` becomes null once the transaction has completed, so rollback is attempted
          // only while it is still open.
          if (transaction.Connection != null)
            transaction.Rollback();
          WriteDoubleLogError($"CloudBulkInsert {tableImportObject.AliasTabella}: ROLLBACK eseguito.");

          // Rethrows the original exception to stop `Execute`.
          throw;
        }
      }

      #endregion BulkCopy
    }

    /// <summary>
    /// Builds the source SELECT from the alias's `CloudBulkInsert` template and fills a DataTable
    /// with it on the source connection.
    /// </summary>
    private DataTable GetDataTableForBulkInsert(string tabellaDestinazioneAlias, int commandTimeout)
    {
      using (SqlConnection cn = new SqlConnection(_service.ConnectionString))
      {
        cn.Open();

        using (SqlCommand cmd = cn.CreateCommand())
        {
          // recupero la query custom per bulk insert dal file di configurazione e la elaboro
          cmd.CommandTimeout = commandTimeout;
          cmd.CommandText = GetQueryForBulkInsert(tabellaDestinazioneAlias);

          // A blank query returns null, which `BulkInsert` treats as "no data".
          if (string.IsNullOrWhiteSpace(cmd.CommandText))
            return null;

          WriteDoubleLogInfo($"CloudBulkInsert {tabellaDestinazioneAlias}: Recupero i dati.", $"CloudBulkInsert {tabellaDestinazioneAlias}: Recupero i dati -> {cmd.CommandText}");

          cmd.CommandType = CommandType.Text;

          DataTable dt = new DataTable();

          SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);
          myDataAdapter.Fill(dt);
          return dt;
        }
      }
    }

    /// <summary>
    /// Takes the `CloudBulkInsert` text of the first query entry with a matching alias. With no
    /// match, the null template becomes an empty StringBuilder and the method returns an empty
    /// string.
    /// </summary>
    private string GetQueryForBulkInsert(string tabellaDestinazioneAlias)
    {
      string query = _optionManagerIdentifier?.QueryConfig?.QueryPorting?.Queries?
        .Where(x => x.Alias == tabellaDestinazioneAlias)
        .Select(x => x.CloudBulkInsert)
        .FirstOrDefault();

      // QueryReplacer
      StringBuilder sql = QueryReplacer(query, tabellaDestinazioneAlias);

      WriteDoubleLogInfo($"CloudBulkInsert {tabellaDestinazioneAlias}: Fetch query per insert.",
        $"CloudBulkInsert {tabellaDestinazioneAlias}: Fetch query per insert. -> {sql}");

      return sql.ToString();
    }

    private void ExecuteDueQueryUpdate(string tabellaDestinazioneAlias)
    {
      // recupero la query custom per update dal file di configurazione e la elaboro
      DueQueryUpdateObject dueQueryUpdateObject = GetQueryDueQueryUpdate(tabellaDestinazioneAlias);

      // Returns when the config object is null, its list is null or its list is empty.
      if (dueQueryUpdateObject?.Query is null && dueQueryUpdateObject?.Query == null || !dueQueryUpdateObject.Query.Any()) return;

      foreach (var query in dueQueryUpdateObject.Query)
      {
        // A whitespace-only entry ends the loop, so the queries after it are not run for this
        // table.
        if (string.IsNullOrWhiteSpace(query))
          return;

        WriteDoubleLogInfo($"DueQueryUpdate_Timeout: {dueQueryUpdateObject.Timeout}");
        WriteDoubleLogInfo($"DueQueryUpdate {tabellaDestinazioneAlias}: Eseguo query di update.",
          $"DueQueryUpdate {tabellaDestinazioneAlias}: Eseguo query di update -> {query}");

        // Each query gets its own connection and command. If one throws, the queries before it
        // stay applied.
        using (SqlConnection cn = new SqlConnection(_service.ConnectionString))
        {
          cn.Open();
          using (SqlCommand cmd = cn.CreateCommand())
          {
            cmd.CommandText = query;
            // The timeout comes from the table's `DueQueryUpdate_Timeout`, or 30 seconds if it is
            // unset.
            cmd.CommandTimeout = dueQueryUpdateObject.Timeout;
            cmd.CommandType = CommandType.Text;

            var startTime = DateTime.Now;
            cmd.ExecuteNonQuery();
            var secondsElapsed = DateTime.Now.Subtract(startTime).TotalSeconds;

            WriteDoubleLogInfo($"Tempo impiegato: {secondsElapsed:N0} secondi.");
          }
        }
      }
    }

    /// <summary>
    /// Runs a validation query on the source. The empty alias keeps `QueryReplacer` from looking up
    /// a group-specific company id.
    /// </summary>
    private DataTable ExecuteQueryVerifica(string query)
    {
      using (SqlConnection cn = new SqlConnection(_service.ConnectionString))
      {
        cn.Open();

        using (SqlCommand cmd = cn.CreateCommand())
        {
          // recupero la query di verifica e la elaboro
          string queryReplacer = QueryReplacer(query, "").ToString();
          cmd.CommandText = queryReplacer;

          // A blank query returns null, and the callers then dereference `.Rows` on that result.
          if (string.IsNullOrWhiteSpace(cmd.CommandText))
            return null;

          WriteDoubleLogInfo($"Validazione dati: sto verificando...",
            $"Validazione dati: Recupero i dati -> {cmd.CommandText}");

          cmd.CommandType = CommandType.Text;

          DataTable dt = new DataTable();

          SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);
          myDataAdapter.Fill(dt);
          return dt;
        }
      }
    }

    /// <summary>
    /// Builds the update queries for an alias from the first matching query entry. Each template is
    /// placeholder-replaced, and in update mode it is wrapped in a transaction.
    /// </summary>
    private DueQueryUpdateObject GetQueryDueQueryUpdate(string tabellaDestinazioneAlias)
    {
      DueQueryUpdateObject dueQueryUpdateObject = _optionManagerIdentifier?.QueryConfig?.QueryPorting?.Queries?
        .Where(x => x.Alias == tabellaDestinazioneAlias)
        .Select(x => new DueQueryUpdateObject()
        {
          Query = x.DueQueryUpdate?.ToList(),
          Timeout = _optionManagerIdentifier?.TableConfig?.AllTablesSql_PortingTables?.FirstOrDefault(c => c.Alias == tabellaDestinazioneAlias)?.DueQueryUpdate_Timeout ?? 30
        })
        .FirstOrDefault();

      if (dueQueryUpdateObject?.Query != null)
      {
        List<string> queryList = new List<string>();
        foreach (var query in dueQueryUpdateObject?.Query)
        {
          // QueryReplacer
          StringBuilder sql = QueryReplacer(query, tabellaDestinazioneAlias);

          // Templates that are empty after replacement are dropped from the list.
          if (sql == null || sql.Length == 0)
            continue;

          // aggiungo XACT_ABORT
          // https://learn.microsoft.com/en-us/sql/t-sql/statements/set-xact-abort-transact-sql?view=sql-server-ver16
          if (_cloudPortingType == CloudPortingType.AllTablesSqlUpdate)
          {
            // In `AllTablesSqlUpdate` mode the text becomes "SET XACT_ABORT ON; BEGIN TRAN
            // SyncToolICT … COMMIT TRAN SyncToolICT". With XACT_ABORT on, a runtime error rolls
            // back the whole transaction, so one query applies either completely or not at all.
            sql.Insert(0, " SET XACT_ABORT ON; " + Environment.NewLine + " BEGIN TRAN SyncToolICT " + Environment.NewLine);
            sql.AppendLine(Environment.NewLine + "COMMIT TRAN SyncToolICT");
          }

          queryList.Add(sql.ToString());

          WriteDoubleLogInfo($"DueQueryUpdate {tabellaDestinazioneAlias}: Fetch query di update.",
            $"DueQueryUpdate {tabellaDestinazioneAlias}: Fetch query di update -> {sql}");
        }

        // Only non-empty processed queries are kept, replacing the raw templates.
        dueQueryUpdateObject.Query = queryList;
      }

      return dueQueryUpdateObject;
    }

    /// <summary>
    /// Connects to "&lt;WebApiAddress&gt;/signalr" with a bearer token and a `PortingHub` proxy.
    /// Any failure, including getting the token, is logged and porting continues without
    /// notifications.
    /// </summary>
    private async void ConnectSignalrAsync()
    {
      // Inizializzo
      string serverSignalrUri = $"{_optionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.WebApiAddress}/signalr";
      SignalRConnection = new HubConnection(serverSignalrUri);
      SignalRConnection.Closed += Connection_Closed;

      try
      {
        SignalRConnection.Headers.Add("Authorization", "Bearer " + GetTokenForNotification());

        SignalRHubProxy = SignalRConnection.CreateHubProxy(@"PortingHub");

        await SignalRConnection.Start();
      }
      catch (Exception)
      {
        WriteDoubleLogError($"SignalR: Non sono riuscito a connettermi al server {serverSignalrUri}");
        return;
      }

      WriteDoubleLogInfo($"SignalR: Connesso al server {serverSignalrUri}");
    }

    private static void Connection_Closed()
    {
      WriteDoubleLogInfo("SignalR: Disconnesso dal server.");
    }

    /// <summary>
    /// Uses the token stored in the database when there is one. Otherwise it fetches one from the
    /// remote service and stores it for the next call.
    /// </summary>
    private string GetTokenForNotification()
    {
      // Recupero il token
      var optionManagerService = new OptionManagerService(_optionManagerIdentifier);
      string tokenDBValue = _restSharpBaseService.GetTokenDB(optionManagerService);

      if (string.IsNullOrEmpty(tokenDBValue))
      {
        tokenDBValue = _restSharpBaseService.GetTokenRemoto();
        _restSharpBaseService.SetTokenDB(optionManagerService, tokenDBValue);
      }

      return tokenDBValue;
    }

    /// <summary>
    /// Returns a comma-separated list of company ids from `fn_ConoAziendaPadre` on the cloud
    /// database, ordered by `Livello`, with 1 appended. For example, rows with `FiglioId` 12 and 5
    /// give "12,5,1".
    /// </summary>
    private string GetAziendePadre(long aziendaIngressoId)
    {
      List<long> aziendePadreIds = new List<long>();

      // Estraggo il caricamento aziende padri
      using (SqlConnection cn = new SqlConnection(_service.ConnectionStringVelroVelCloud))
      {
        cn.Open();
        using (SqlCommand cmd = cn.CreateCommand())
        {
          cmd.CommandText = $"select * from fn_ConoAziendaPadre ({aziendaIngressoId}) order by Livello ASC";

          if (string.IsNullOrWhiteSpace(cmd.CommandText))
            return null;

          cmd.CommandType = CommandType.Text;

          using (var reader = cmd.ExecuteReader())
          {
            while (reader.Read())
            {
              var aziendaPadre = reader["FiglioId"];

              if (aziendaPadre != DBNull.Value)
              {
                // The cast assumes `FiglioId` comes back as a bigint. Null values are skipped.
                aziendePadreIds.Add((long)aziendaPadre);
              }
            }
          }
        }
      }

      // Appended unconditionally, so a function that returns no rows still yields "1".
      aziendePadreIds.Add(1);

      return string.Join(",", aziendePadreIds);
    }

    /// <summary>
    /// Called for every query template. Each call also runs `GetAziendePadre` against the cloud
    /// database.
    /// </summary>
    private StringBuilder QueryReplacer(string query, string tabellaDestinazioneAlias)
    {
      #region QueryReplacer data

      var DbNameCloud = _optionManagerIdentifier?.Config?.VelroVelCloud?.Database?.InitialCatalog;
      var DataSourceCloud = _optionManagerIdentifier?.Config?.VelroVelCloud?.Database?.DataSource;
      var DbNameDue = _optionManagerIdentifier?.Config?.Due?.Database?.InitialCatalog;
      var AziendaId = _optionManagerIdentifier?.Config?.VelroVelCloud?.Configuration?.AziendaIngressoId;
      var UsernameCreaz = _optionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.Username;

      var tabellaDestinazione = _optionManagerIdentifier?.TableConfig?.AllTablesSql_PortingTables?
        .FirstOrDefault(x => tabellaDestinazioneAlias != null && x.Alias == tabellaDestinazioneAlias)?.Tabella;

      if (!string.IsNullOrWhiteSpace(tabellaDestinazione))
      {
        // If a group detail's `EntitaCodice` equals the destination table name and it has an
        // `AziendaInserimentoId`, that id replaces the configured company. For example, config 7
        // and detail 3 give `@AziendaId` = 3, and the parent chain starts from 3.
        var postMostroGroup = _optionManagerIdentifier?
          .GruppoAbilitativoDto?.GruppoAbilitativoDettagliDto?
          .FirstOrDefault(x => x.EntitaCodice == tabellaDestinazione)?.AziendaInserimentoId;

        if (postMostroGroup != null)
        {
          AziendaId = postMostroGroup;
        }
      }

      /* ATTENZIONE: la sostituzione di AziendeRisalitaIds serve per la ricerca che parte
       * dall'azienda dove e' in esecuzione il porting e risale fino al padre principale.
       */
      var AziendeRisalitaIds = GetAziendePadre(AziendaId.Value);

      StringBuilder sql = new StringBuilder(query);
      // `StringBuilder.Replace` replaces every occurrence, and a null value removes the token. No
      // token is a prefix of another, so the replacement order does not affect the result.
      sql.Replace("@DbNameCloud", DbNameCloud);
      sql.Replace("@DataSourceCloud", DataSourceCloud);
      sql.Replace("@DbNameDue", DbNameDue);
      sql.Replace("@AziendaId", AziendaId.Value.ToString());
      sql.Replace("@UsernameCreaz", UsernameCreaz);
      sql.Replace("@AziendeRisalitaIds", AziendeRisalitaIds);

      #endregion QueryReplacer data

      return sql;
    }

    /// <summary>
    /// Clears `IsImporta` for the alias's table and rewrites both the main config and the table
    /// config files after each ported table.
    /// </summary>
    private void AggiornaConfigJson(string tabellaDestinazioneAlias)
    {
      PortingTable portingTableAlias = _optionManagerIdentifier?.TableConfig?.AllTablesSql_PortingTables?
        .FirstOrDefault(x => x.Alias == tabellaDestinazioneAlias);
      if (portingTableAlias != null)
      {
        #region Update json config

        // segno che ho portato la tabella
        portingTableAlias.IsImporta = false;

        // aggiorno config
        ConfigReader.Writer(_optionManagerIdentifier?.Config);
        TableConfigReader.Writer(_optionManagerIdentifier?.TableConfig);

        #endregion Update json config
      }
    }

    #endregion Private Methods
  }
}
