/*
 * A time band made of nullable OraDa and OraA DateTime values, so either end may be missing.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class FasciaOraria : BaseAziendaAnagraficaEntity
    {
        public DateTime? OraDa { get; set; }
        public DateTime? OraA { get; set; }
    }
}
