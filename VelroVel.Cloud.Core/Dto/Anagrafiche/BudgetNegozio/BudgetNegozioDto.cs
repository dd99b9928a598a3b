/*
 * Read model for a daily shop budget, plus a minimal entry shape that extends no base class and so
 * declares AziendaId itself.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.BudgetNegozio
{
    public class BudgetNegozioDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public DateTime DataBudget { get; set; }
        public decimal TotaleBudgetGiornaliero { get; set; }
    }
    /// <summary>
    /// Row type of ImportBudgetNegozioInputDto.BudgetNegozi.
    /// </summary>
    public class BudgetNegozioDtoSaveSimple
    {
        public DateTime DataBudget { get; set; }
        public decimal TotaleBudgetGiornaliero { get; set; }
        public long AziendaId { get; set; }
    }
}
