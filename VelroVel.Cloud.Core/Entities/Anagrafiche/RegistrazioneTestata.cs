/*
 * Holds the header of a register closing for an optional Magazzino and Cassa: its state, arrival
 * and closing types, creation and update times, and the business-day window it covers. For five
 * document kinds (Scontrini, Fatture, Preconti, Ricevute, ScontriniNonFiscali) it stores the same
 * eight aggregates. These are counts of headers, detail rows and payments, and sums of header
 * totals, net-of-discount detail totals, two quantities and collected amounts. Two child lists
 * hold the IVA corrispettivo rows and the incasso rows, and the constructor starts both empty.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class RegistrazioneTestata : BaseAziendaAnagraficaEntity
    {
        public RegistrazioneTestata()
        {
            RegistrazioniIvaCorrispettivi = new List<RegistrazioneIvaCorrispettivo>();
            RegistrazioneIncassi = new List<RegistrazioneIncasso>();
        }

        /// <summary>
        /// Not mapped, so it is never saved and reads false on any loaded row until code sets it.
        /// </summary>
        [NotMapped]
        public bool IsOk { get; set; }

        public virtual Magazzino Magazzino  { get; set; }
        public long? MagazzinoId { get; set; }

        public virtual Cassa Cassa { get; set; }
        public long? CassaId { get; set; }

        /// <summary>
        /// These two nullable counts sit beside the two child lists; null means no value was
        /// recorded, which is not the same as 0.
        /// </summary>
        public int? NumeroRigheAtteseRegistrazioniIvaCorrispettivi { get; set; }
        public int? NumeroRigheAtteseRegistrazioneIncassi { get; set; }

        public RegistrazioneStatoType RegistrazioneStatoType { get; set; }
        public ArrivataChiusuraType ArrivataChiusuraType { get; set; }
        public TipologiaChiusuraType TipologiaChiusuraType { get; set; }

        /// <summary>
        /// Creation and update times of the closing, kept apart from the entity's own base fields.
        /// </summary>
        public DateTime? DataOraChiusuraCreazione { get; set; }
        public DateTime? DataOraChiusuraAggiornamento { get; set; }

        /// <summary>
        /// The covered period is bounded by full date-times, and both ends are nullable.
        /// </summary>
        public DateTime? DataOraDiEsercizioDa { get; set; }
        public DateTime? DataOraDiEsercizioA { get; set; }

        /// <summary>
        /// Every aggregate is nullable, so a value that was never computed (null) stays distinct
        /// from a real zero. Counts are int and amounts and quantities are decimal.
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
        /// The Fatture, Preconti, Ricevute and ScontriniNonFiscali blocks repeat the Scontrini
        /// layout field for field. A new aggregate has to be added to all five blocks to keep them
        /// parallel.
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

        public int? CountTestateScontriniNonFiscali { get; set; }
        public int? CountDettaglioScontriniNonFiscali { get; set; }
        public int? CountPagamentiScontriniNonFiscali { get; set; }
        public decimal? SumTotaleImportoTestateScontriniNonFiscali { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioScontriniNonFiscali { get; set; }
        public decimal? SumQuantita1DettaglioScontriniNonFiscali { get; set; }
        public decimal? SumQuantita2DettaglioScontriniNonFiscali { get; set; }
        public decimal? SumImportoIncassatoPagamentiScontriniNonFiscali { get; set; }

        /// <summary>
        /// Both lists are virtual, so the navigations can be loaded lazily where the data layer
        /// allows it.
        /// </summary>
        public virtual ICollection<RegistrazioneIvaCorrispettivo> RegistrazioniIvaCorrispettivi { get; set; }
        public virtual ICollection<RegistrazioneIncasso> RegistrazioneIncassi { get; set; }
    }
}
