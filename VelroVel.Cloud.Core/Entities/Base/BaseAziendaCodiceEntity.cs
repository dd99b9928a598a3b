/*
 * Adds a Codice string that each new instance sets to a fresh GUID string until something
 * reassigns it.
 */
namespace VelroVel.Cloud.Core.Entities.Base
{
    public class BaseAziendaCodiceEntity : BaseAziendaEntity
    {
        public string Codice { get; set; } = System.Guid.NewGuid().ToString();
    }
}
