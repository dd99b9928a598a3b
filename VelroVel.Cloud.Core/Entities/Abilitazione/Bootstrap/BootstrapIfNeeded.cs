/*
 * Pairs a Bootstrap request with IsEseguiSempreBootstrap, which defaults to false. Bootstrap
 * itself may be null.
 */
namespace VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap
{
    public partial class BootstrapIfNeeded
    {
        #region Public Properties
        public bool IsEseguiSempreBootstrap { get; set; }
        public Bootstrap Bootstrap { get; set; }
        #endregion
    }
}
