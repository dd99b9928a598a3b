using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using VelroVel.Cloud.Core.Dto.Documenti.Scontrino;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le testate degli scontrini (tabTestateScontrini), con i conteggi per cassa dei documenti del giorno di esercizio.
    /// </summary>
    public class TabTestateScontriniPortingService : BaseUploadPortingService<ScontrinoDtoSave, ScontrinoDtoSave, ScontrinoDto>
    {
        public TabTestateScontriniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTestateScontrini";

        protected override string[] ChiaviTabellaDue => new[] { "idTestata" };

        #region Conteggi
        /// <summary>
        /// Per ogni cassa: numero e totali di testate, righe e pagamenti di scontrini, fatture, preconti e ricevute creati
        /// nel giorno di esercizio (null: oggi). Gli scontrini non fiscali restano null (non rilevati).
        /// </summary>
        public List<ChangeTrackingConteggiDue> GetConteggi(DateTime? dataEsercizio)
        {
            var dataOraDiEsercizioDa = (dataEsercizio ?? DateTime.Today).Date;
            var conteggiPerCassa = new Dictionary<int, ChangeTrackingConteggiDue>();

            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                LeggiConteggi(connection, conteggiPerCassa, dataOraDiEsercizioDa, "Scontrini", "tabTestateScontrini", "IdCassa", "tabDettaglioScontrini", "tabPagamentiScontriniBackOffice");
                LeggiConteggi(connection, conteggiPerCassa, dataOraDiEsercizioDa, "Fatture", "tabTestateFatture", "IdCassa", "tabDettaglioFatture", "tabScadenzePagamenti");
                LeggiConteggi(connection, conteggiPerCassa, dataOraDiEsercizioDa, "Preconti", "tabTestatePreconti", "Cassa", "tabDettaglioPreconti", "tabPagamentiPreconti");
                LeggiConteggi(connection, conteggiPerCassa, dataOraDiEsercizioDa, "Ricevute", "tabTestateRicevute", "Cassa", "tabDettaglioRicevute", "tabPagamentiRicevute");
            }

            return new List<ChangeTrackingConteggiDue>(conteggiPerCassa.Values);
        }

        /// <summary>
        /// Una famiglia di documenti: le colonne della query, seguite dal nome della famiglia, sono le proprietà di
        /// ChangeTrackingConteggiDue (CountTestate + "Scontrini" = CountTestateScontrini).
        /// </summary>
        private static void LeggiConteggi(SqlConnection connection, Dictionary<int, ChangeTrackingConteggiDue> conteggiPerCassa, DateTime dataOraDiEsercizioDa,
            string famiglia, string tabellaTestate, string colonnaCassa, string tabellaDettaglio, string tabellaPagamenti)
        {
            using (var command = connection.CreateCommand())
            {
                // I conteggi scorrono tabelle di documenti grandi: come il conteggio dei dati storici, fino a 300 secondi.
                command.CommandTimeout = 300;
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
                command.Parameters.AddWithValue("@DataOraDiEsercizioDa", dataOraDiEsercizioDa);

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var idCassa = Convert.ToInt32(reader["IdCassa"]);
                        if (!conteggiPerCassa.TryGetValue(idCassa, out var conteggio))
                        {
                            conteggio = new ChangeTrackingConteggiDue
                            {
                                DataOraDiEsercizioDa = dataOraDiEsercizioDa,
                                DataOraDiEsercizioA = dataOraDiEsercizioDa.AddDays(1).AddTicks(-1),
                                CassaDescrizione = reader["CassaDescrizione"] as string,
                                CassaIdCloud = reader["CassaIdCloud"] == DBNull.Value ? (long?)null : Convert.ToInt64(reader["CassaIdCloud"])
                            };
                            conteggiPerCassa.Add(idCassa, conteggio);
                        }

                        for (var i = 3; i < reader.FieldCount; i++)
                        {
                            var proprieta = typeof(ChangeTrackingConteggiDue).GetProperty(reader.GetName(i) + famiglia);
                            proprieta.SetValue(conteggio, Convert.ChangeType(reader[i], Nullable.GetUnderlyingType(proprieta.PropertyType)));
                        }
                    }
                }
            }
        }
        #endregion
    }
}
