using VelroVel.Cloud.Core.Object.Importo.Base;

namespace VelroVel.Cloud.Core.Object.Importo
{
    /// <summary>
    /// Rounded variant of the computed values, adding nothing to its base class.
    /// </summary>
    public class ValoriApprossimatiObject : BaseValoriImportoCalcolatoObject
    {
        #region >> [REGION COSTRUTTORI]

        #endregion
    }
}
