/*
 * Save shape for a count: the KPI id, a decimal value and a start time, with Codice inherited from
 * BaseCodiceDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ConteggioPersone
{
    public class ConteggioPersoneDtoSave : BaseCodiceDtoSave
    {
        public long ConteggioPersoneKpiId { get; set; }
        public decimal Conteggio { get; set; }
        public DateTime DataOraInizioConteggio { get; set; }
    }
}
