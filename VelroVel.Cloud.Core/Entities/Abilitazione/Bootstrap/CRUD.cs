/*
 * Permission flags for create, read, update and delete, plus the ancestor variants. Every flag
 * starts true, so a new instance grants everything until a caller clears flags.
 */
namespace VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap
{
    public partial class CRUD
    {
		#region Public Properties

		public bool Create { get; set; } = true;
		public bool Read { get; set; } = true;
		public bool Update { get; set; } = true;
		public bool Delete { get; set; } = true;
		public bool UpdateAncestor { get; set; } = true;
		public bool DeleteAncestor { get; set; } = true;
		public bool UpdateAncestorWithDuplication { get; set; } = true;

		#endregion
	}
}
