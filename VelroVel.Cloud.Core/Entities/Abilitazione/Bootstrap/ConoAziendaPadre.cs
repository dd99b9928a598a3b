/*
 * One child and parent company pair with an integer Livello, which is 0 when unset.
 */
namespace VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap
{
    public partial class ConoAziendaPadre
    {
		#region Public Properties

		public long FiglioId { get; set; }
		public long PadreId { get; set; }
		public int Livello { get; set; }

		#endregion
	}
}
