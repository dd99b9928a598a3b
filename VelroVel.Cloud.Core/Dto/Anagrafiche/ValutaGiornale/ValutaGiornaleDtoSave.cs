/*
 * Save input for a ValutaGiornale; both validity bounds are nullable, so either may be sent as
 * null.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ValutaGiornale
{
    public class ValutaGiornaleDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public DateTime? DataOraInizioValidita { get; set; }
        public DateTime? DataOraFineValidita { get; set; }
    }
}
