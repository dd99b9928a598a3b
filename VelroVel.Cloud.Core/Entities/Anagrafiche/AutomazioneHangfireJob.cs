/*
 * Records a Hangfire job linked to an Automazione, keeping the job id, a parent job id and the job
 * type as plain values. The automation key is the only required key. Soggetto, MiniComanda,
 * Scontrino, Fattura, Ricevuta, Preconto and ScontrinoNonFiscale are each optional, so a row may
 * point at any mix of them or at none.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.MiniComanda;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class AutomazioneHangfireJob : BaseAziendaCodiceEntity
    {
        public virtual Automazione Automazione { get; set; }
        public long AutomazioneId { get; set; }

        /// <summary>
        /// Both job ids are strings with no foreign key here, so any link from a job to its
        /// HangfireJobIdPadre is made only by matching values.
        /// </summary>
        public string HangfireJobId { get; set; }
        public string HangfireJobIdPadre { get; set; }
        public HangfireJobType HangfireJobType { get; set; }

        public virtual Soggetto Soggetto { get; set; }
        public long? SoggettoId { get; set; }

        /// <summary>
        /// Written as MiniComanda.MiniComanda because the bare name would resolve to the namespace
        /// of the same name; the Documenti types below are qualified the same way.
        /// </summary>
        public virtual MiniComanda.MiniComanda MiniComanda { get; set; }
        public long? MiniComandaId { get; set; }

        public virtual Documenti.Scontrino.Scontrino Scontrino { get; set; }
        public long? ScontrinoId { get; set; }

        public virtual Documenti.Fattura.Fattura Fattura { get; set; }
        public long? FatturaId { get; set; }

        public virtual Documenti.Ricevuta.Ricevuta Ricevuta { get; set; }
        public long? RicevutaId { get; set; }

        public virtual Documenti.Preconto.Preconto Preconto { get; set; }
        public long? PrecontoId { get; set; }

        public virtual Documenti.ScontrinoNonFiscale.ScontrinoNonFiscale ScontrinoNonFiscale { get; set; }
        public long? ScontrinoNonFiscaleId { get; set; }

    }
}
