/*
 * Fields and base class match GiacenzaSommata member for member, so a change to that shape has to
 * be repeated here to keep the two aligned.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche.Giacenza
{
    public class GiacenzaSommataNoAzienda : BaseAziendaAnagraficaEntity
    {
        public virtual Magazzino Magazzino { get; set; }
        public long MagazzinoId { get; set; }

        public virtual Prodotto Prodotto { get; set; }
        public long ProdottoId { get; set; }

        public virtual UnitaMisura UnitaMisura { get; set; }
        public long UnitaMisuraId { get; set; }

        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
        /// <summary>
        /// Stored, not derived: this class computes nothing from the three quantities above.
        /// </summary>
        public decimal QtaDisponibile { get; set; }

        public string BarcodeCodice { get; set; }
        public string ArticoloFornitoreCodice { get; set; }
        public string FornitoreRagioneSocialeNomeCognome { get; set; }
        /// <summary>
        /// Variante1 to Variante10 are fixed slots; a further variant would need a new column.
        /// </summary>
        public string Variante1 { get; set; }
        public string Variante2 { get; set; }
        public string Variante3 { get; set; }
        public string Variante4 { get; set; }
        public string Variante5 { get; set; }
        public string Variante6 { get; set; }
        public string Variante7 { get; set; }
        public string Variante8 { get; set; }
        public string Variante9 { get; set; }
        public string Variante10 { get; set; }
    }
}
