using VelroVel.Cloud.Core.Entities.Base;
using System;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class BudgetNegozio : BaseAziendaCodiceEntity
    {

        //required
        public DateTime DataBudget { get; set; }

        //required
        public decimal TotaleBudgetGiornaliero { get; set; }

    }
}
