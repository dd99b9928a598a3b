/*
 * ValutaGiornale holds an optional validity window; either bound may be null, and their order is
 * not checked here.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class ValutaGiornale : BaseAziendaAnagraficaEntity
    {
        public DateTime? DataOraInizioValidita { get; set; }
        public DateTime? DataOraFineValidita { get; set; }
    }
}
