/*
 * Partial entity keyed by int idPietanza, with an optional IdCategoria and the string codes
 * CodiceIva and CodiceIvaAsporto.
 */
namespace VelroVel.Cloud.Porting.Services.ORM
{
    public partial class PIZ_tabPietanze
    {
        public int idPietanza { get; set; }
        public int? IdCategoria { get; set; }
        public string CodiceIva { get; set; }
        public string CodiceIvaAsporto { get; set; }
    }
}
