/*
 * Maps tabTestateScontrini rows, keyed by idTestata, to scontrino DTOs for upload. Rows flagged
 * IsPreconto get a second mapping to Preconto DTOs, with their IdCloud kept in IdCloudPreconto.
 * Other methods list a testata's detail and payment ids and set flags once fidelity or coupon
 * steps ran in the cloud. GetConteggi is separate from the mapping: it opens its own connection
 * and, through LeggiConteggi, reads four document families in turn. They share one dictionary, so
 * each cassa's totals from all families land on one ChangeTrackingConteggiDue.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using VelroVel.Cloud.Core.Dto.Documenti.Preconto;
using VelroVel.Cloud.Core.Dto.Documenti.Scontrino;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le testate degli scontrini e dei preconti (tabTestateScontrini; IsPreconto dice quali sono preconti), con le loro righe e pagamenti, i passi di fidelity e coupon fatti nel cloud e i conteggi per cassa dei documenti del giorno di esercizio.
    /// </summary>
    public class TabTestateScontriniPortingService : BaseUploadPortingService<ScontrinoDtoSave, ScontrinoDtoSave, ScontrinoDto>
    {
        public TabTestateScontriniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestateScontrini";

        protected override string[] ChiaviTabellaDue => new[] { "idTestata" };

        /// <summary>
        /// This table names its card column IdFidelityCard and its GUID GuidScontrino, unlike the
        /// other sale testate.
        /// </summary>
        protected override string ColonneDto => DocumentiDue.TestataVendita("idMagazzino", "IdCassa", "IdFidelityCard", "GuidScontrino");

        /// <summary>
        /// Se la testata è uno scontrino, non un preconto; una testata che non c'è più conta come scontrino.
        /// </summary>
        public bool IsScontrino(int idTestata)
        {
            // A count of 0, including for an id that no longer exists, returns true.
            return Convert.ToInt32(EseguiDue("SELECT COUNT(*) FROM tabTestateScontrini WHERE idTestata = @Id AND IsPreconto = 1", new { Id = idTestata })) == 0;
        }

        /// <summary>
        /// La riga DUE della testata, con gli IdCloud del magazzino e del cliente; null se non c'è più.
        /// </summary>
        public tabTestateScontrini GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // The cloud ids are set first, then Popola copies the rest of the row.
            return rigaDue == null ? null : Popola(new tabTestateScontrini { IdCloudMagazzino = (long?)rigaDue["MagazzinoId"], IdCloudSoggetto = (long?)rigaDue["SoggettoId"] }, rigaDue);
        }

        public List<int> GetIdTabDettaglioScontriniFromIdTestata(DueKeyWrapper dueKeyWrapper)
        {
            return LeggiColonnaDue<int>("SELECT IdDettaglio FROM tabDettaglioScontrini WHERE IdTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        public List<int> GetIdTabPagamentiScontriniFromIdTestata(DueKeyWrapper dueKeyWrapper)
        {
            // Payments are read from tabPagamentiScontriniBackOffice, whose key column is
            // lowercase id.
            return LeggiColonnaDue<int>("SELECT id FROM tabPagamentiScontriniBackOffice WHERE IdTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        #region Fidelity e coupon eseguiti nel cloud
        public void AggiornaIsTransazioneFidelityEseguitaDue(int idTestata, bool valore = true)
        {
            // Pass false to clear the flag; true is the default.
            EseguiDue(ContextChangeTracking + "UPDATE tabTestateScontrini SET Zefiro_IsTransazioneFidelityEseguita = @Valore WHERE idTestata = @Id", new { Id = idTestata, Valore = valore });
        }

        public void AggiornaIsTransazioneCouponEseguitaDue(int idTestata, bool valore = true)
        {
            EseguiDue(ContextChangeTracking + "UPDATE tabTestateScontrini SET Zefiro_IsTransazioneCouponEseguita = @Valore WHERE idTestata = @Id", new { Id = idTestata, Valore = valore });
        }

        /// <summary>
        /// La riga (tabDettaglioScontrini) il cui coupon rientrato è stato bruciato nel cloud.
        /// </summary>
        public void AggiornaIsBruciaturaCouponEseguitaEseguitaDue(int idDettaglio, bool valore = true)
        {
            // Works on a detail row by IdDettaglio, not on the testata.
            EseguiDue(ContextChangeTracking + "UPDATE tabDettaglioScontrini SET Zefiro_IsBruciaturaCouponEseguita = @Valore WHERE IdDettaglio = @Id", new { Id = idDettaglio, Valore = valore });
        }
        #endregion

        #region I preconti: Preconto, con l'IdCloud in IdCloudPreconto
        public PrecontoDtoSave FromDbToDtoInsertPreconto(DueKeyWrapper dueKeyWrapper, PrecontoDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // The same row is mapped to PrecontoDtoSave; null when it is gone.
            return rigaDue == null ? null : FromRigaDue<PrecontoDtoSave>(rigaDue, entityDto);
        }

        public PrecontoDtoSave FromDbToDtoUpdatePreconto(DueKeyWrapper dueKeyWrapper, PrecontoDto entityDto = null)
        {
            return FromDbToDtoInsertPreconto(dueKeyWrapper, entityDto);
        }

        public long? GetIdCloudFromChiaveTabellaDuePreconto(DueKeyWrapper dueKeyWrapper)
        {
            // Reads IdCloudPreconto, which is separate from the scontrino's own cloud link.
            return LeggiLongDue("SELECT IdCloudPreconto FROM tabTestateScontrini WHERE idTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        public void AggiornaIdCloudDuePreconto(DueKeyWrapper dueKeyWrapper)
        {
            // Writes the wrapper's IdCloud into IdCloudPreconto only.
            EseguiDue(ContextChangeTracking + "UPDATE tabTestateScontrini SET IdCloudPreconto = @Valore WHERE idTestata = @Id", new { Id = dueKeyWrapper.IntKeys[0], Valore = dueKeyWrapper.IdCloud });
        }
        #endregion

        #region Conteggi
        /// <summary>
        /// Per ogni cassa: numero e totali di testate, righe e pagamenti di scontrini, fatture, preconti e ricevute creati
        /// nel giorno di esercizio (null: oggi). Gli scontrini non fiscali restano null (non rilevati).
        /// </summary>
        public List<ChangeTrackingConteggiDue> GetConteggi(DateTime? dataEsercizio)
        {
            // .Date drops the time, so a value at 15:30 still yields a window from that midnight
            // to the next. A null value uses today.
            var dataOraDiEsercizioDa = (dataEsercizio ?? DateTime.Today).Date;
            // Keyed by IdCassa and shared by all four families, so a cassa seen in several
            // families collects every family's properties on one object.
            var conteggiPerCassa = new Dictionary<int, ChangeTrackingConteggiDue>();

            // One connection serves the four queries in sequence. Each reader is disposed before
            // the next command runs.
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                // Scontrini, with tabPagamentiScontriniBackOffice as their payments.
                LeggiConteggi(connection, conteggiPerCassa, dataOraDiEsercizioDa, "Scontrini", "tabTestateScontrini", "IdCassa", "tabDettaglioScontrini", "tabPagamentiScontriniBackOffice");
                // For invoices, tabScadenzePagamenti stands in the payments role, so it must have
                // IdTestata and ImportoIncassato.
                LeggiConteggi(connection, conteggiPerCassa, dataOraDiEsercizioDa, "Fatture", "tabTestateFatture", "IdCassa", "tabDettaglioFatture", "tabScadenzePagamenti");
                // Preconti and ricevute name their cash register column Cassa, not IdCassa.
                LeggiConteggi(connection, conteggiPerCassa, dataOraDiEsercizioDa, "Preconti", "tabTestatePreconti", "Cassa", "tabDettaglioPreconti", "tabPagamentiPreconti");
                LeggiConteggi(connection, conteggiPerCassa, dataOraDiEsercizioDa, "Ricevute", "tabTestateRicevute", "Cassa", "tabDettaglioRicevute", "tabPagamentiRicevute");
            }

            // One entry per cassa that had at least one document in the window. If no documents
            // exist, the list is empty.
            return new List<ChangeTrackingConteggiDue>(conteggiPerCassa.Values);
        }

        /// <summary>
        /// Una famiglia di documenti: le colonne della query, seguite dal nome della famiglia, sono le proprietà di
        /// ChangeTrackingConteggiDue (CountTestate + "Scontrini" = CountTestateScontrini).
        /// </summary>
        private static void LeggiConteggi(SqlConnection connection, Dictionary<int, ChangeTrackingConteggiDue> conteggiPerCassa, DateTime dataOraDiEsercizioDa,
            string famiglia, string tabellaTestate, string colonnaCassa, string tabellaDettaglio, string tabellaPagamenti)
        {
            // The table and column names are spliced into the SQL text, while the date is passed
            // as a parameter. Every testata table must have idTestata, DataCreaz, TotaleImporto
            // and the given cassa column. Detail tables need IdTestata, TotaleNettoSconto,
            // Quantita1 and Quantita2, and payment tables need IdTestata and ImportoIncassato.
            using (var command = connection.CreateCommand())
            {
                // I conteggi scorrono tabelle di documenti grandi: come il conteggio dei dati storici, fino a 300 secondi.
                command.CommandTimeout = 300;
                // Each OUTER APPLY sums detail rows and payments per testata before the outer SUM.
                // Joining both directly would multiply rows: 2 detail rows times 3 payments would
                // give 6. A testata with no rows gets count 0 and null sums, which the outer
                // ISNULL turns into 0. A testata with no cassa falls under IdCassa 0. The window
                // is DataCreaz from midnight, inclusive, up to the next midnight, exclusive.
                command.CommandText = $@"
                    SELECT ISNULL(t.{colonnaCassa}, 0) AS IdCassa, c.Descrizione AS CassaDescrizione, c.IdCloud AS CassaIdCloud,
                           COUNT(*) AS CountTestate,
                           ISNULL(SUM(d.CountDettaglio), 0) AS CountDettaglio,
                           ISNULL(SUM(p.CountPagamenti), 0) AS CountPagamenti,
                           ISNULL(SUM(t.TotaleImporto), 0) AS SumTotaleImportoTestate,
                           ISNULL(SUM(d.SumTotaleNettoSconto), 0) AS SumTotaleNettoScontoDettaglio,
                           ISNULL(SUM(d.SumQuantita1), 0) AS SumQuantita1Dettaglio,
                           ISNULL(SUM(d.SumQuantita2), 0) AS SumQuantita2Dettaglio,
                           ISNULL(SUM(p.SumImportoIncassato), 0) AS SumImportoIncassatoPagamenti
                    FROM {tabellaTestate} t
                    LEFT JOIN tabCasse c ON c.IdCassa = t.{colonnaCassa}
                    OUTER APPLY (SELECT COUNT(*) AS CountDettaglio, SUM(TotaleNettoSconto) AS SumTotaleNettoSconto, SUM(Quantita1) AS SumQuantita1, SUM(Quantita2) AS SumQuantita2
                                 FROM {tabellaDettaglio} WHERE IdTestata = t.idTestata) d
                    OUTER APPLY (SELECT COUNT(*) AS CountPagamenti, SUM(ImportoIncassato) AS SumImportoIncassato
                                 FROM {tabellaPagamenti} WHERE IdTestata = t.idTestata) p
                    WHERE t.DataCreaz >= @DataOraDiEsercizioDa AND t.DataCreaz < DATEADD(DAY, 1, @DataOraDiEsercizioDa)
                    GROUP BY ISNULL(t.{colonnaCassa}, 0), c.Descrizione, c.IdCloud";
                // Binds the start of the window; the query adds the day itself.
                command.Parameters.AddWithValue("@DataOraDiEsercizioDa", dataOraDiEsercizioDa);

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // IdCassa is never null here because the query applies ISNULL to it.
                        var idCassa = Convert.ToInt32(reader["IdCassa"]);
                        // A cassa seen in an earlier family reuses its existing object; a new one
                        // is created only on first sight.
                        if (!conteggiPerCassa.TryGetValue(idCassa, out var conteggio))
                        {
                            // DataOraDiEsercizioA is the last tick before the next midnight, the
                            // inclusive form of the query's exclusive end. The cassa description
                            // and cloud id come from the first row that introduces the cassa.
                            conteggio = new ChangeTrackingConteggiDue
                            {
                                DataOraDiEsercizioDa = dataOraDiEsercizioDa,
                                DataOraDiEsercizioA = dataOraDiEsercizioDa.AddDays(1).AddTicks(-1),
                                CassaDescrizione = reader["CassaDescrizione"] as string,
                                CassaIdCloud = reader["CassaIdCloud"] == DBNull.Value ? (long?)null : Convert.ToInt64(reader["CassaIdCloud"])
                            };
                            conteggiPerCassa.Add(idCassa, conteggio);
                        }

                        // The first three columns describe the cassa and are skipped. The other
                        // seven map by name, for example CountDettaglio plus "Fatture" gives
                        // CountDettaglioFatture.
                        for (var i = 3; i < reader.FieldCount; i++)
                        {
                            // A column alias without a matching property makes GetProperty return
                            // null, and the next line throws. Renaming an alias therefore requires
                            // renaming the property.
                            var proprieta = typeof(ChangeTrackingConteggiDue).GetProperty(reader.GetName(i) + famiglia);
                            // Nullable.GetUnderlyingType works only for nullable properties. For a
                            // non-nullable type it returns null, and ChangeType throws, so every
                            // counter property must stay nullable.
                            proprieta.SetValue(conteggio, Convert.ChangeType(reader[i], Nullable.GetUnderlyingType(proprieta.PropertyType)));
                        }
                    }
                }
            }
        }
        #endregion
    }
}
