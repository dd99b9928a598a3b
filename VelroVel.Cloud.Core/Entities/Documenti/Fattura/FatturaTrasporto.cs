/*
 * Transport record of an invoice; it adds nothing to BaseTrasportoDocumentoEntity beyond its own
 * type.
 */
using VelroVel.Cloud.Core.Entities.Documenti.Base;

namespace VelroVel.Cloud.Core.Entities.Documenti.Fattura
{
    public class FatturaTrasporto : BaseTrasportoDocumentoEntity
    {
        #region Constructors
        public FatturaTrasporto() : base()
        {
        }
        #endregion Constructors
    }
}
