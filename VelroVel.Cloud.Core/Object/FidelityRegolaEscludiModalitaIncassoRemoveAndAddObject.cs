/*
 * Request naming one FidelityRegolaId and a list of ModalitaIncasso ids. The list starts empty, so
 * it is non-null by default.
 */
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class FidelityRegolaEscludiModalitaIncassoRemoveAndAddObject
    {
        public FidelityRegolaEscludiModalitaIncassoRemoveAndAddObject()
        {
            ModalitaIncassoIds = new List<long>();
        }

        public long FidelityRegolaId { get; set; }
        public List<long> ModalitaIncassoIds { get; set; }
    }
}
