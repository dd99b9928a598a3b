/*
 * Assigns an Attivita to a Soggetto for a planned date, with an ordering, an optional quantity and
 * unit, a state, and a list of recorded time spans. The constructor starts that list empty, so
 * callers can add spans without a null check.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class AttivitaAssegnazione : BaseAziendaAnagraficaEntity
    {
        public AttivitaAssegnazione()
        {
            AttivitaAssegnazioniTempi = new List<AttivitaAssegnazioneTempo>();
        }

        /// <summary>
        /// A plain int; nothing here requires it to be unique among assignments.
        /// </summary>
        public int Ordinamento { get; set; }

        public virtual Attivita Attivita { get; set; }
        public long AttivitaId { get; set; }

        public virtual Soggetto Soggetto { get; set; }
        public long SoggettoId { get; set; }

        /// <summary>
        /// Not nullable, so an assignment whose date is never set holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime DataPrevistaEsecuzioneAttivita { get; set; }

        //oltre al tempo di svolgimento
        public decimal? Quantita { get; set; }
        public virtual UnitaMisura UnitaMisuraQuantita { get; set; }
        public long? UnitaMisuraQuantitaId { get; set; }

        public AttivitaAssegnazioneStatoType AttivitaAssegnazioneStatoType { get; set; }

        public virtual ICollection<AttivitaAssegnazioneTempo> AttivitaAssegnazioniTempi { get; set; }
    }
}
