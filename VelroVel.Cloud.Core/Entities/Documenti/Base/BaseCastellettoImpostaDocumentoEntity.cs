/*
 * Holds three decimal totals for one Imposta. The Imposta is linked through both the navigation
 * property and its ImpostaId, a non-nullable long that reads 0 until assigned.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.Cloud.Core.Entities.Anagrafiche;

namespace VelroVel.Cloud.Core.Entities.Documenti.Base
{
    public class BaseCastellettoImpostaDocumentoEntity : BaseAziendaEntity
    {
        public decimal TotaleConScontoSenzaImposta { get; set; }
        public decimal TotaleConScontoConImposta { get; set; }
        public decimal TotaleImposta { get; set; }


        public virtual Imposta Imposta { get; set; }
        public long ImpostaId { get; set; }
    }
}
