/*
 * Save shape for one daily budget, and the input for a bulk import made of
 * BudgetNegozioDtoSaveSimple rows.
 */
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.BudgetNegozio
{
    public class BudgetNegozioDtoSave : BaseCodiceDtoSave
    {        
        public DateTime DataBudget { get; set; }
        public decimal TotaleBudgetGiornaliero { get; set; }
    }
    public class ImportBudgetNegozioInputDto
    {
        public List<BudgetNegozioDtoSaveSimple> BudgetNegozi { get; set; }
        /// <summary>
        /// Boolean request for a prevalidation pass; it is false when omitted.
        /// </summary>
        public bool IsEseguiPrevalidazione { get; set; }
        public string GuidStatusCheck { get; set; }
    }
}
