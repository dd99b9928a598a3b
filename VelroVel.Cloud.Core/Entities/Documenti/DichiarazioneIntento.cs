/*
 * Holds an optional Soggetto link, a dichiarazione number and date, and a registration number and
 * date. Every field is nullable, so any of them may be left empty.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    public class DichiarazioneIntento : BaseAziendaAnagraficaEntity
    {
        public virtual Soggetto Soggetto { get; set; }
        public Nullable<long> SoggettoId { get; set; }
        public Nullable<int> NumeroDichiarazione { get; set; }
        public Nullable<DateTime> DataDichiarazione { get; set; }
        public Nullable<int> NumeroRegistrazione { get; set; }
        public Nullable<DateTime> DataRegistrazione { get; set; }
    }
}
