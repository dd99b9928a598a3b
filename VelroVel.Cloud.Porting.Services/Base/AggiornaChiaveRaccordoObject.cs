/*
 * Carries a row's Id, its ChiaveRaccordo and the entity and API names as one object.
 */
namespace VelroVel.Cloud.Porting.Services.Base
{
    public class AggiornaChiaveRaccordoObject
    {
        public long Id { get; set; }
        public string ChiaveRaccordo { get; set; }
        public string EntityName { get; set; }
        public string ApiName { get; set; }
    }
}
