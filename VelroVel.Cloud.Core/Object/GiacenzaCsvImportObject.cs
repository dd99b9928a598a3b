/*
 * Flat record of MagazzinoId, CodiceArticolo, a decimal Quantita and UnitaMisuraId; only the
 * string can be null.
 */
namespace VelroVel.Cloud.Core.Object
{
    public class GiacenzaCsvImportObject
    {
        public long MagazzinoId { get; set;}
        public string CodiceArticolo { get; set;}
        public decimal Quantita { get; set;}
        public long UnitaMisuraId { get; set;}
    }
}
