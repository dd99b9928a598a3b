/*
 * Walks a fixed list of SQL Server tables and, for every selected row, runs an UPDATE that sets
 * the key column to its own value, so each row is rewritten without any data change. The single
 * method runs once per enabling flag. It checks the flag on the shared
 * _cloudPortingActionResponse, then IsUpload, then OptionManagerIdentifier.IsRistorazioneDb, and
 * clears the flag before any database work. Each table gets its own connection and a server-side
 * T-SQL batch built around a STATIC cursor, bracketed by START and STOP entries sent through
 * OnWriteLogInfo. Tables run strictly in the listed order, and any exception stops the sequence at
 * the failing table.
 */
using System;
using System.Data.SqlClient;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Init
{
    public partial class InizializzazioneService
    {
        #region Public Methods

        /// <summary>
        /// Returns without touching the database unless all three guards pass. The work is
        /// synchronous: each of the 25 table blocks opens a connection, runs one batch with
        /// ExecuteNonQuery and disposes the connection before the next block begins, so the caller
        /// waits until every table is done or an exception escapes. There is no try/catch, so a
        /// SqlException from Open or ExecuteNonQuery reaches the caller. The STOP line for that
        /// table is then not written, and the later tables are skipped.
        /// </summary>
        public void RefreshDatiRistorazione()
        {
            // The nullable flag must be exactly true to continue. Null (never set) and false both
            // return here, before anything is logged. Example: a response whose flag is null
            // behaves the same as one whose flag is false, and neither causes any SQL to run.
            if ((_cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaRefreshDatiRistorazione == null) || (_cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaRefreshDatiRistorazione == false))
                return;
            // Second guard. When IsUpload is false the method returns before the flag is cleared,
            // so the flag keeps its true value and a later call with IsUpload true still performs
            // the refresh.
            if (!IsUpload)
                return;

            // Third guard. The refresh applies only when the option manager reports
            // IsRistorazioneDb. Otherwise the method returns with the flag still true, as in the
            // IsUpload case.
            if (!OptionManagerIdentifier.IsRistorazioneDb)
                return;

            // Clearing the flag before the first SQL call means a second call on the same response
            // object returns at the first guard, even if this run throws partway through. Tables
            // already processed keep their updates, and the remaining ones are not retried by this
            // method unless the flag is set to true again elsewhere.
            this._cloudPortingActionResponse.VelroVelCloudPortingIsAbilitaRefreshDatiRistorazione = false;               

            // Every table is bracketed by a START and a STOP message, and AbilitaDownloadMassivo
            // is passed unchanged as the second tuple item each time. A START in the log without
            // its matching STOP identifies the table whose batch failed.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABORIGINI -> START", AbilitaDownloadMassivo));
            // A new BaseDALService is created only to read ConnectionString. Every block builds
            // the same string, so ADO.NET connection pooling can hand back the same physical
            // connection. The using block returns the connection to the pool even when the batch
            // throws.
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                // Open throws here if the server cannot be reached. At that point the enabling
                // flag has already been cleared, so the caller sees the exception and the refresh
                // is not attempted again on this response object.
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    // CommandTimeout is in seconds, so 900 allows 15 minutes for the whole cursor
                    // loop over one table, not per row. The limit applies separately to each of
                    // the 25 commands, so the worst case for the method is 25 × 15 = 375 minutes.
                    // On timeout a SqlException is thrown. No transaction is opened here, so under
                    // SQL Server's default autocommit mode the rows updated before that point stay
                    // updated.
                    command.CommandTimeout = 900;
                    // The STATIC cursor makes SQL Server copy the selected keys into tempdb on
                    // OPEN, so the UPDATEs inside the loop cannot change the set being walked.
                    // @@FETCH_STATUS is 0 only after a successful fetch, so an empty table skips
                    // the loop and the batch just closes and deallocates the cursor. Setting
                    // idOrigine to itself changes no data, but SQL Server still counts it as an
                    // update: any UPDATE trigger on the table fires once per key, and a rowversion
                    // column, if present, gets a new value.
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idOrigine from PIZ_tabOrigini 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabOrigini set idOrigine = idOrigine where idOrigine = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    // CommandType.Text sends the string as one plain T-SQL batch, so the DECLARE,
                    // the cursor and the WHILE loop all run on the server in a single round trip.
                    command.CommandType = System.Data.CommandType.Text;
                    // ExecuteNonQuery blocks until the cursor loop finishes. The affected-row
                    // count it returns is discarded, so nothing here reports how many rows each
                    // table had.
                    command.ExecuteNonQuery();
                }
            }
            // This line runs only when the batch completed. An exception from ExecuteNonQuery
            // leaves both using blocks first and skips it.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABORIGINI -> STOP", AbilitaDownloadMassivo));

            // Same pattern on PIZ_tabTipologieConsegna, keyed by id. Example trace: with ids 1, 2
            // and 5, the cursor fetches 1 and runs UPDATE ... WHERE id = 1, then does the same for
            // 2 and 5. The fourth FETCH sets @@FETCH_STATUS to -1, and the loop ends after three
            // single-key updates.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABTIPOLOGIECONSEGNA -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select id from PIZ_tabTipologieConsegna 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabTipologieConsegna set id = id where id = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABTIPOLOGIECONSEGNA -> STOP", AbilitaDownloadMassivo));

            // tabZone is processed by IdZona with the same self-assignment. Each UPDATE is its own
            // statement, so any trigger on the table sees only the rows for one key per firing
            // rather than the whole table at once.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDTABZONE -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select IdZona from tabZone 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update tabZone set IdZona = IdZona where IdZona = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDTABZONE -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabPony is walked by idPony. If a key value appears more than once, the cursor
            // fetches it once per row, and each pass updates every row with that value. Example:
            // two rows sharing idPony 7 give two fetches of 7 and four row updates in total.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABPONY -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idPony from PIZ_tabPony 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabPony set idPony = idPony where idPony = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABPONY -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabTavoli is walked by idTavolo. A NULL key is fetched into @id, but under the
            // default ANSI_NULLS ON setting idTavolo = NULL is never true, so that row is skipped
            // by the UPDATE.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABTAVOLI -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idTavolo from PIZ_tabTavoli 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabTavoli set idTavolo = idTavolo where idTavolo = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABTAVOLI -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabSale is walked by idSala. Because the blocks run in sequence, a failure on
            // any earlier table means this one never runs, while the earlier tables stay
            // processed.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABSALE -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idSala from PIZ_tabSale 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabSale set idSala = idSala where idSala = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABSALE -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabCategorie is walked by idCategoria. Every batch declares a cursor named
            // db_cursor and ends by closing and deallocating it, so the name is free again when
            // the next block declares its own.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABCATEGORIE -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idCategoria from PIZ_tabCategorie 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabCategorie set idCategoria = idCategoria where idCategoria = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABCATEGORIE -> STOP", AbilitaDownloadMassivo));

            // tabArticoli is walked by idArticolo. Run time grows with the row count, since each
            // key costs one UPDATE statement. The 900-second limit covers the whole loop, so a
            // large table is the most likely place for a timeout.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDARTICOLI -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idArticolo from tabArticoli 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update tabArticoli set idArticolo = idArticolo where idArticolo = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDARTICOLI -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabPietanze is walked by idPietanza. The order is fixed, so these rows are
            // updated and committed before any of the variation and association tables below are
            // touched.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIETANZE -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idPietanza from PIZ_tabPietanze 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabPietanze set idPietanza = idPietanza where idPietanza = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIETANZE -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabVariazioni is walked by idVariazione. The loop runs entirely on the server,
            // so no per-row round trips cross the network; C# sends one command per table and
            // waits for it.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDVARIAZIONI -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idVariazione from PIZ_tabVariazioni 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabVariazioni set idVariazione = idVariazione where idVariazione = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDVARIAZIONI -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabVariazioniPrezziExtra also uses a column named idVariazione. Both the cursor
            // and the UPDATE refer to this table's own column, so this block touches only rows of
            // this table.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDVARIAZIONIPREZZIEXTRA -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idVariazione from PIZ_tabVariazioniPrezziExtra 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabVariazioniPrezziExtra set idVariazione = idVariazione where idVariazione = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDVARIAZIONIPREZZIEXTRA -> STOP", AbilitaDownloadMassivo));

            // tabGestioneDistinteBase is keyed by Id. Apart from the table and column names, the
            // batch matches the earlier ones, so the same timeout, empty-table, NULL and
            // duplicate-key rules apply.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDTABGESTIONEDISTINTEBASE -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select Id from tabGestioneDistinteBase 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update tabGestioneDistinteBase set Id = Id where Id = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDTABGESTIONEDISTINTEBASE -> STOP", AbilitaDownloadMassivo));

            // piz_tabingredienti is walked by idRiga, so each fetched value addresses rows by that
            // column alone. Any rows sharing an idRiga value are all rewritten on each fetch of
            // it.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABINGREDIENTI -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idRiga from piz_tabingredienti 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update piz_tabingredienti set idRiga = idRiga where idRiga = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABINGREDIENTI -> STOP", AbilitaDownloadMassivo));

            // Every cursor from this block to the end selects only rows where IdCloud is null, so
            // rows that already carry an IdCloud are not fetched. Example: a table with 10 rows, 4
            // of them with IdCloud set, gives 6 fetches and 6 single-key updates. The UPDATE
            // itself filters on id alone, which with a unique id touches exactly the fetched row.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABGRUPPIVARIAZIONI -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select id from PIZ_tabGruppiVariazioni where IdCloud is null 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabGruppiVariazioni set id = id where id = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABGRUPPIVARIAZIONI -> STOP", AbilitaDownloadMassivo));

            // The key here is composite. The cursor fetches idPietanza and idGruppoVariazione
            // pairs, and the UPDATE matches both before rewriting idPietanza to itself. Example:
            // pairs (3,1) and (3,2) give two updates, each hitting only its own pair even though
            // they share idPietanza 3.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABASSOCIAZIONEGRUPPIVARIAZIONI -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @idPietanza int,
                                                        @idGruppoVariazione int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idPietanza, idGruppoVariazione from PIZ_tabAssociazioneGruppiVariazioni where IdCloud is null 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @idPietanza, @idGruppoVariazione

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    UPDATE PIZ_tabAssociazioneGruppiVariazioni 
                                                    SET idPietanza = idPietanza 
                                                    WHERE idPietanza = @idPietanza AND
                                                          idGruppoVariazione = @idGruppoVariazione                 
                                                    FETCH NEXT FROM db_cursor INTO @idPietanza, @idGruppoVariazione
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABASSOCIAZIONEGRUPPIVARIAZIONI -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabDettagliGruppiVariazioni is walked by id, limited to rows whose IdCloud is
            // null at OPEN time. Because the cursor is STATIC, a change to IdCloud during the loop
            // neither adds nor removes keys.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABDETTAGLIGRUPPIVARIAZIONI -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select id from PIZ_tabDettagliGruppiVariazioni where IdCloud is null 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabDettagliGruppiVariazioni set id = id where id = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABDETTAGLIGRUPPIVARIAZIONI -> STOP", AbilitaDownloadMassivo));

            // This block runs the association batch again, after the details table. Rows still
            // matching IdCloud is null are fetched again, so each of them is updated a second time
            // in the same call. It writes the same START and STOP tag as the earlier block, so
            // that tag appears twice in the log.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABASSOCIAZIONEGRUPPIVARIAZIONI -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @idPietanza int,
                                                        @idGruppoVariazione int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idPietanza, idGruppoVariazione from PIZ_tabAssociazioneGruppiVariazioni where IdCloud is null 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @idPietanza, @idGruppoVariazione

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    UPDATE PIZ_tabAssociazioneGruppiVariazioni 
                                                    SET idPietanza = idPietanza 
                                                    WHERE idPietanza = @idPietanza AND
                                                          idGruppoVariazione = @idGruppoVariazione  
                                                    FETCH NEXT FROM db_cursor INTO @idPietanza, @idGruppoVariazione
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABASSOCIAZIONEGRUPPIVARIAZIONI -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabAssociazioneVariazioni names its variable @idRiga instead of @id. The loop
            // behaves the same: one UPDATE per fetched idRiga, and only rows whose IdCloud was
            // null at OPEN time are fetched.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABASSOCIAZIONEVARIAZIONI -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @idRiga int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idRiga from PIZ_tabAssociazioneVariazioni where IdCloud is null 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @idRiga

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    UPDATE PIZ_tabAssociazioneVariazioni 
                                                    SET idRiga = idRiga 
                                                    WHERE idRiga = @idRiga  
                                                    FETCH NEXT FROM db_cursor INTO @idRiga
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABASSOCIAZIONEVARIAZIONI -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabTipoVariazioni is walked by idTipoVariazione. If the cursor's SELECT fails,
            // for instance because the IdCloud column does not exist in this table, the error
            // surfaces as a SqlException from ExecuteNonQuery and every table after this one is
            // skipped.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABTIPOVARIAZIONI -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idTipoVariazione from PIZ_tabTipoVariazioni where IdCloud is null 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabTipoVariazioni set idTipoVariazione = idTipoVariazione where idTipoVariazione = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABTIPOVARIAZIONI -> STOP", AbilitaDownloadMassivo));

            // The log tag reads AREACOMPETENZA while the table is tabAreeCompetenza, so search the
            // log by the tag. Rows are walked by id, limited to those with a null IdCloud.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDTABAREACOMPETENZA -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select id from tabAreeCompetenza where IdCloud is null 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update tabAreeCompetenza set id = id where id = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDTABAREACOMPETENZA -> STOP", AbilitaDownloadMassivo));

            // PIZ_AreeCompetenzaPerEntita is keyed by ID in upper case. The cursor's SELECT and
            // the UPDATE use the same spelling for the key column.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZAREECOMPETENZAPERENTITA -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select ID from PIZ_AreeCompetenzaPerEntita where IdCloud is null 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_AreeCompetenzaPerEntita set ID = ID where ID = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZAREECOMPETENZAPERENTITA -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabTestateStampaMenu is walked by idTestata, again only over rows whose IdCloud
            // is null.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABTESTATESTAMPAMENU -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idTestata from PIZ_tabTestateStampaMenu where IdCloud is null 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabTestateStampaMenu set idTestata = idTestata where idTestata = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABTESTATESTAMPAMENU -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabDettaglioStampaMenu runs after PIZ_tabTestateStampaMenu, so every row of that
            // table has been updated and committed before any row of this one is touched.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABDETTAGLIOSTAMPAMENU -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idDettaglio from PIZ_tabDettaglioStampaMenu where IdCloud is null 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabDettaglioStampaMenu set idDettaglio = idDettaglio where idDettaglio = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABDETTAGLIOSTAMPAMENU -> STOP", AbilitaDownloadMassivo));

            // PIZ_tabMenuFisso is walked by idMenuFisso. A STATIC cursor is read-only, so the
            // UPDATE addresses the table directly by key instead of using WHERE CURRENT OF.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABMENUFISSO -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idMenuFisso from PIZ_tabMenuFisso where IdCloud is null 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabMenuFisso set idMenuFisso = idMenuFisso where idMenuFisso = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABMENUFISSO -> STOP", AbilitaDownloadMassivo));

            // This is the last table. The cursor walks idTestataMenu of PIZ_tabRegoleMenu, and
            // that value can repeat when several rows share it. Example: three rows with
            // idTestataMenu 4 and a null IdCloud give three fetches of 4, and each UPDATE matches
            // all three rows, for nine row updates. The UPDATE's WHERE has no IdCloud condition,
            // so rows with that key and a non-null IdCloud are included too.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABREGOLEMENU -> START", AbilitaDownloadMassivo));
            using (SqlConnection connection = new SqlConnection(new BaseDALService(this.OptionManagerIdentifier).ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandTimeout = 900;
                    command.CommandText = @" 
                                                DECLARE @id int

                                                DECLARE db_cursor CURSOR STATIC FOR  
                                                select idTestataMenu from PIZ_tabRegoleMenu where IdCloud is null 

                                                OPEN db_cursor  
                                                FETCH NEXT FROM db_cursor INTO @id

                                                WHILE @@FETCH_STATUS = 0  
                                                BEGIN  
                                                    update PIZ_tabRegoleMenu set idTestataMenu = idTestataMenu where idTestataMenu = @id
                                                    FETCH NEXT FROM db_cursor INTO @id
                                                END  

                                                CLOSE db_cursor  
                                                DEALLOCATE db_cursor";
                    command.CommandType = System.Data.CommandType.Text;
                    command.ExecuteNonQuery();
                }
            }
            // After the last STOP the method returns with no summary log entry, and the enabling
            // flag stays false.
            OnWriteLogInfo(new Tuple<string, bool>("DUEBITCLOUDPORTING_REFRESHEDPIZTABREGOLEMENU -> STOP", AbilitaDownloadMassivo));
        }
        #endregion              
    }
}
