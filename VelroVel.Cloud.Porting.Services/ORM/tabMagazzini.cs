/*
 * Pairs the int IdMagazzino with a nullable long IdCloud.
 */
namespace VelroVel.Cloud.Porting.Services.ORM
{
    public partial class tabMagazzini
    {
        public int IdMagazzino { get; set; }
        public long? IdCloud { get; set; }
    }
}
