/*
 * Sets two sets of figures side by side for one optional Magazzino and Cassa on a
 * DataGiornoCompetenza: the per-document-kind counts and the VAT-inclusive sales total as recorded
 * by the gestionale and as recorded by Zefiro. Closing types, descriptions and creation and update
 * dates sit beside them. Every count and amount field has a Gestionale twin and a Zefiro twin, and
 * all of them are nullable.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class VwRegistrazioneTestataConteggioGestionaleVsZefiro : BaseAziendaAnagraficaEntity
    {
        public virtual Magazzino Magazzino { get; set; }
        public long? MagazzinoId { get; set; }

        public virtual Cassa Cassa { get; set; }
        public long? CassaId { get; set; }

        public string MagazzinoDescrizione { get; set; }
        public string CassaDescrizione { get; set; }
        public ArrivataChiusuraType ArrivataChiusuraType { get; set; }
        public TipologiaChiusuraType TipologiaChiusuraType { get; set; }
        public DateTime? DataGiornoCompetenza { get; set; }
        /// <summary>
        /// The opening hours are strings here, unlike the DateTime window in RegistrazioneTestata,
        /// so they need parsing before any time comparison.
        /// </summary>
        public string OrarioEsercizioDa { get; set; }
        public string OrarioEsercizioA { get; set; }

        public DateTime? DataCreazGestionale { get; set; }
        public DateTime? DataModGestionale { get; set; }

        public int? NumeroScontriniGestionale { get; set; }
        public int? NumeroFattureGestionale { get; set; }
        public int? NumeroPrecontiGestionale { get; set; }
        public int? NumeroRicevuteGestionale { get; set; }
        public int? NumeroScontriniNonFiscaliGestionale { get; set; }

        public int? NumeroScontriniZefiro { get; set; }
        public int? NumeroFattureZefiro { get; set; }
        public int? NumeroPrecontiZefiro { get; set; }
        public int? NumeroRicevuteZefiro { get; set; }
        public int? NumeroScontriniNonFiscaliZefiro { get; set; }

        public decimal? VendutoGiornoIvatoGestionale { get; set; }
        public decimal? VendutoGiornoIvatoZefiro { get; set; }

        /// <summary>
        /// IsTuttoOk is a single non-nullable flag that is stored as given; nothing in this class
        /// computes it from the paired counts.
        /// </summary>
        public bool IsTuttoOk { get; set; }
    }
}
