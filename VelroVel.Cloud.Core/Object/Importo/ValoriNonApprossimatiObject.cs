using VelroVel.Cloud.Core.Object.Importo.Base;

namespace VelroVel.Cloud.Core.Object.Importo
{
    /// <summary>
    /// Unrounded variant of the computed values, adding nothing to its base class.
    /// </summary>
    public class ValoriNonApprossimatiObject : BaseValoriImportoCalcolatoObject
    {
        #region >> [REGION COSTRUTTORI]

        #endregion
    }
}
