/*
 * Stores an hourly cost for a Soggetto, valid between two dates and within a daily time window.
 * The applicable weekdays are kept in a single string. All of these fields are non-nullable, so an
 * unset date holds DateTime.MinValue and an unset cost holds 0.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class SoggettoCosto : BaseAziendaAnagraficaEntity
    {
        public virtual Soggetto Soggetto { get; set; }
        public long SoggettoId { get; set; }

        public string GiorniSettimanaApplicazioneCosto { get; set; }
        public DateTime DataValidaDa { get; set; }
        public DateTime DataValidaA { get; set; }
        public DateTime OraGiornoSettimanaApplicazioneCostoDa { get; set; }
        public DateTime OraGiornoSettimanaApplicazioneCostoA { get; set; }

        public decimal CostoOrarioSoggetto { get; set; }
    }
}
