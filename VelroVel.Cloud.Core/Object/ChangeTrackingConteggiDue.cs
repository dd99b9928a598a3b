/*
 * Snapshot of counts and sums for one till, stamped with a detection time and an optional
 * operating-period range. The same eight measures repeat for five groups: Scontrini, Fatture,
 * Preconti, Ricevute and ScontriniNonFiscali. Each group has counts of headers, detail rows and
 * payment rows, and sums of header totals, discounted detail totals, two quantities and collected
 * amounts.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class ChangeTrackingConteggiDue
    {
        /// <summary>
        /// This defaults to the local time at construction, so a snapshot that is never set
        /// explicitly carries the moment it was built.
        /// </summary>
        public DateTime DataOraRilevazione { get; set; } = DateTime.Now;
        /// <summary>
        /// Both bounds are nullable, so a snapshot may have no period or only one end of it.
        /// </summary>
        public DateTime? DataOraDiEsercizioDa { get; set; }
        public DateTime? DataOraDiEsercizioA { get; set; }

        public string CassaDescrizione { get; set; }
        public long? CassaIdCloud { get; set; }
        /// <summary>
        /// All counters and sums are nullable. A null means no value was set, and a consumer must
        /// not read it as 0.
        /// </summary>
        public int? CountTestateScontrini { get; set; }
        public int? CountDettaglioScontrini { get; set; }
        public int? CountPagamentiScontrini { get; set; }
        public decimal? SumTotaleImportoTestateScontrini { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioScontrini { get; set; }
        public decimal? SumQuantita1DettaglioScontrini { get; set; }
        public decimal? SumQuantita2DettaglioScontrini { get; set; }
        public decimal? SumImportoIncassatoPagamentiScontrini { get; set; }

        /// <summary>
        /// The Fatture group has the same eight measures in the same order as the Scontrini block.
        /// </summary>
        public int? CountTestateFatture { get; set; }
        public int? CountDettaglioFatture { get; set; }
        public int? CountPagamentiFatture { get; set; }
        public decimal? SumTotaleImportoTestateFatture { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioFatture { get; set; }
        public decimal? SumQuantita1DettaglioFatture { get; set; }
        public decimal? SumQuantita2DettaglioFatture { get; set; }
        public decimal? SumImportoIncassatoPagamentiFatture { get; set; }

        public int? CountTestatePreconti { get; set; }
        public int? CountDettaglioPreconti { get; set; }
        public int? CountPagamentiPreconti { get; set; }
        public decimal? SumTotaleImportoTestatePreconti { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioPreconti { get; set; }
        public decimal? SumQuantita1DettaglioPreconti { get; set; }
        public decimal? SumQuantita2DettaglioPreconti { get; set; }
        public decimal? SumImportoIncassatoPagamentiPreconti { get; set; }

        public int? CountTestateRicevute { get; set; }
        public int? CountDettaglioRicevute { get; set; }
        public int? CountPagamentiRicevute { get; set; }
        public decimal? SumTotaleImportoTestateRicevute { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioRicevute { get; set; }
        public decimal? SumQuantita1DettaglioRicevute { get; set; }
        public decimal? SumQuantita2DettaglioRicevute { get; set; }
        public decimal? SumImportoIncassatoPagamentiRicevute { get; set; }

        /// <summary>
        /// The ScontriniNonFiscali group repeats the same eight measures again.
        /// </summary>
        public int? CountTestateScontriniNonFiscali { get; set; }
        public int? CountDettaglioScontriniNonFiscali { get; set; }
        public int? CountPagamentiScontriniNonFiscali { get; set; }
        public decimal? SumTotaleImportoTestateScontriniNonFiscali { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioScontriniNonFiscali { get; set; }
        public decimal? SumQuantita1DettaglioScontriniNonFiscali { get; set; }
        public decimal? SumQuantita2DettaglioScontriniNonFiscali { get; set; }
        public decimal? SumImportoIncassatoPagamentiScontriniNonFiscali { get; set; }
    }
}
