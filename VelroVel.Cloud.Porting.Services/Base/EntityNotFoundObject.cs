/*
 * Carries an entity name string and a long id.
 */
namespace VelroVel.Cloud.Porting.Services.Base
{
    public class EntityNotFoundObject
    {
        public string NomeEntita { get; set; }
        public long IdEntita { get; set; }
    }
}
