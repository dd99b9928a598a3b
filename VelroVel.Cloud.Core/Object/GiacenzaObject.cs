/*
 * One stock row for a product in a warehouse and unit of measure, with on-hand, committed and
 * ordered quantities as decimals.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class GiacenzaObject
    {
        public long ProdottoId { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string MagazzinoCodice { get; set; }
        public long MagazzinoId { get; set; }
        public string UnitaMisuraSimbolo { get; set; }
        public long UnitaMisuraId { get; set; }
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
    }
}
