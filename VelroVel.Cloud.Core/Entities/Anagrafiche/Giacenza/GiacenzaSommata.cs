/*
 * Quantity row for a required Magazzino, Prodotto and UnitaMisura, as in Giacenza, plus a stored
 * QtaDisponibile and text columns for barcode, fornitore and ten Variante slots.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche.Giacenza
{
    public class GiacenzaSommata : BaseAziendaAnagraficaEntity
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
        /// QtaDisponibile is its own stored decimal and is not computed here from QtaGiacenza,
        /// QtaImpegnata or QtaOrdinata, so it keeps whatever value was written.
        /// </summary>
        public decimal QtaDisponibile { get; set; }

        /// <summary>
        /// Plain text columns with no navigation properties, so they hold copied values rather than
        /// links.
        /// </summary>
        public string BarcodeCodice { get; set; }
        public string ArticoloFornitoreCodice { get; set; }
        public string FornitoreRagioneSocialeNomeCognome { get; set; }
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
