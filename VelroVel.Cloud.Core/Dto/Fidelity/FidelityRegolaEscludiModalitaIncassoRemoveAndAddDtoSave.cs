/*
 * Pairs a FidelityRegolaId with a list of ModalitaIncasso ids; the constructor starts the list
 * empty instead of null.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class FidelityRegolaEscludiModalitaIncassoRemoveAndAddDtoSave
    {
        public FidelityRegolaEscludiModalitaIncassoRemoveAndAddDtoSave()
        {
            this.ModalitaIncassoIds = new List<long>();
        }

        public long FidelityRegolaId { get; set; }
        public List<long> ModalitaIncassoIds { get; set; }
    }
}
