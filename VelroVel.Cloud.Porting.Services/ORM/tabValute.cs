/*
 * A currency row; the menu detail query finds IdCloud by Valuta.
 */
namespace VelroVel.Cloud.Porting.Services.ORM
{
    public partial class tabValute
    {
        public int idValuta { get; set; }
        public string Valuta { get; set; }
        public long? IdCloud { get; set; }
    }
}
