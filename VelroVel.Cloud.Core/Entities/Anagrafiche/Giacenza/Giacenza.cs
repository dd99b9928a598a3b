/*
 * Quantity row for one Prodotto, Magazzino and UnitaMisura, all three required. QtaGiacenza,
 * QtaImpegnata and QtaOrdinata are separate decimals, and this class holds no rule that links
 * them.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche.Giacenza
{
    public class Giacenza : BaseAziendaAnagraficaEntity
    {
        public virtual Prodotto Prodotto { get; set; }
        public long ProdottoId { get; set; }

        public virtual Magazzino Magazzino { get; set; }
        public long MagazzinoId { get; set; }

        public virtual UnitaMisura UnitaMisura { get; set; }
        public long UnitaMisuraId { get; set; }

        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
        public bool IsImportata { get; set; }
    }
}
