/*
 * Pairs a company id with a Tree string whose format is not defined here.
 */
namespace VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap
{
    public partial class ConoAzienda
    {
		#region Public Properties

		public long AziendaId { get; set; }
		public string Tree { get; set; }

		#endregion
	}
}
