/*
 * Partial entity keyed by int idVariazione, with an optional IdTipoVariazione and the strings
 * CodiceIva and UM.
 */
namespace VelroVel.Cloud.Porting.Services.ORM
{
    public partial class PIZ_tabVariazioni
    {
        public int idVariazione { get; set; }
        public int? IdTipoVariazione { get; set; }
        public string CodiceIva { get; set; }
        public string UM { get; set; }
    }
}
