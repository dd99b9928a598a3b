/*
 * Write shape of an assignment, with the same scalar fields as AttivitaAssegnazioneDto but without
 * its Attivita-prefixed and description fields.
 */
using System;

using VelroVel.Cloud.Core.Dto.Base.DtoSave;

using VelroVel.Cloud.Core.Entities.Anagrafiche;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AttivitaAssegnazione
{
    public class AttivitaAssegnazioneDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public int Ordinamento { get; set; }
        public long AttivitaId { get; set; }
        public long SoggettoId { get; set; }
        public System.DateTime DataPrevistaEsecuzioneAttivita { get; set; }
        public decimal? Quantita { get; set; }

        /// <summary>
        /// Holds an entity object next to UnitaMisuraQuantitaId; nothing in this class keeps the
        /// two in step.
        /// </summary>
        public virtual Entities.Anagrafiche.UnitaMisura UnitaMisuraQuantita { get; set; }
        public long? UnitaMisuraQuantitaId { get; set; }
        public FwkEnumeratori.AttivitaAssegnazioneStatoType AttivitaAssegnazioneStatoType { get; set; }

    }
}
