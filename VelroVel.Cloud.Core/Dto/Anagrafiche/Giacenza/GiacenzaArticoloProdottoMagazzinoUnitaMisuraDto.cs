/*
 * Holds the same stock figures as GiacenzaArticoloMagazzinoUnitaMisuraDto, keyed also by
 * ProdottoId and with a CombinazioneDescrizione added, so rows for one article can differ by
 * ProdottoId. QtaDisponibile is stored as given; nothing here computes it from the other three
 * quantities.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Giacenza
{
    public class GiacenzaArticoloProdottoMagazzinoUnitaMisuraDto {
        public long ProdottoId { get; set; }

        public long ArticoloId { get; set; }

        public long MagazzinoId { get; set; }
        public long UnitaMisuraId { get; set; }
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
        public decimal QtaDisponibile { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string UnitMisuraSimbolo { get; set; }
        public string CombinazioneDescrizione { get; set; }
    }
}
