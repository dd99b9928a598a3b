/*
 * Holds one currency row as an integer id and a text value.
 */
namespace VelroVel.Cloud.Core.Entities.Porting
{
    public class TabValuteDto
    {
        public int IdValuta { get; set; }
        public string Valuta { get; set; }
    }
}
