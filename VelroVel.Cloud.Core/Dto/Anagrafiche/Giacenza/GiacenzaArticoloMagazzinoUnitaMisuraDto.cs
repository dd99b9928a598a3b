/*
 * Reports stock for one ArticoloId, MagazzinoId and UnitaMisuraId: four quantities (QtaGiacenza,
 * QtaImpegnata, QtaOrdinata, QtaDisponibile) plus warehouse and unit display text. It has no base
 * class, so it has no inherited entity members.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Giacenza
{
    public class GiacenzaArticoloMagazzinoUnitaMisuraDto{
    
        public long ArticoloId { get; set; }

        public long MagazzinoId { get; set; }
        public long UnitaMisuraId { get; set; }
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
        public decimal QtaDisponibile { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string UnitMisuraSimbolo { get; set; }
    }
}
