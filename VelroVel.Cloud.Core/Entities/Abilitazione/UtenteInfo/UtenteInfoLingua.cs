/*
 * A user's language: a nullable Id plus code, description and IETF tag strings, all null until
 * set.
 */
namespace VelroVel.Cloud.Core.Entities.Abilitazione.UtenteInfo
{
    public partial class UtenteInfoLingua
    {
		#region Public Properties
		public long? Id { get; set; }
		public string Codice { get; set; }
		public string Descrizione { get; set; }
		public string TagIETF { get; set; }

		#endregion
	}
}
