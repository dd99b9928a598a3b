/*
 * Save shape of a destination: non-nullable subject and address ids plus the default and invoicing
 * flags, on a BaseCodiceDtoSave base with no description.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Destinazione
{
    public class DestinazioneDtoSave : BaseCodiceDtoSave
    {
        public long SoggettoId { get; set; }
        public long SoggettoIndirizzoId { get; set; }
        public bool IsPredefinito { get; set; }
        public bool IsFatturazione { get; set; }
    }
}
