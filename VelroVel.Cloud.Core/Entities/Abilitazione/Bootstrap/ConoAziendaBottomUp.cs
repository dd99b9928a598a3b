/*
 * One child and parent company pair, with a PathRisalita string kept alongside it.
 */
namespace VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap
{
    public partial class ConoAziendaBottomUp
    {
		#region Public Properties

		public long FiglioId { get; set; }
		public long PadreId { get; set; }
		public string PathRisalita { get; set; }

		#endregion
	}
}
