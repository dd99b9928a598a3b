/*
 * Each row belongs to one Link through the required LinkId. It may also name a Tag, a
 * DatoUlterioreValorePredefinito, both or neither, since those two keys are nullable.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.DatoUlteriore;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class LinkDettaglio : BaseAziendaCodiceEntity
    {
        public virtual Link Link { get; set; }
        public long LinkId { get; set; }

        public virtual Tag Tag { get; set; }
        public long? TagId { get; set; }

        #region IL VALORE CHE SUBISCE IL CUSTOM FIELD
        public virtual DatoUlterioreValorePredefinito DatoUlterioreValorePredefinito { get; set; }
        public long? DatoUlterioreValorePredefinitoId { get; set; }
        #endregion
    }
}
