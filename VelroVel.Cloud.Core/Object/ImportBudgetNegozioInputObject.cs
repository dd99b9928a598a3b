/*
 * Import request holding BudgetNegozio rows, a prevalidation flag, and a GUID string used for
 * status checks.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class ImportBudgetNegozioInputObject
    {
        public List<BudgetNegozio> BudgetNegozi { get; set; }
        public bool IsEseguiPrevalidazione { get; set; }
        public string GuidStatusCheck { get; set; }
    }
}
