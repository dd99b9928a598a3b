/*
 * Each row pairs one FidelityRegola with one ModalitaIncasso as an item of
 * FidelityRegolaEscludiModalitaIncassi, and both ids are non-nullable.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Pagamenti;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class FidelityRegolaEscludiModalitaIncasso : BaseAziendaAnagraficaEntity
    {
        public virtual FidelityRegola FidelityRegola { get; set; }
        public long FidelityRegolaId { get; set; }

        public virtual ModalitaIncasso ModalitaIncasso { get; set; }
        public long ModalitaIncassoId { get; set; }
    }
}
