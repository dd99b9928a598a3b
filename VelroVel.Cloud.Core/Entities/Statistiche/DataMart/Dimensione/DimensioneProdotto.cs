/*
 * Prodotto dimension row that puts a product's Categoria and Reparto, plus their parents, into one
 * row, giving each of the four an id, a code and a name next to the ProdottoId and
 * DescrizioneRiga.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneProdotto : BaseDimensioneDataMart
    {
        public long? ProdottoId { get; set; }
        public string DescrizioneRiga { get; set; }
        public long? CategoriaId { get; set; }
        public string CodiceCategoria { get; set; }
        public string Categoria { get; set; }
        /// <summary>
        /// Only one parent level is stored; higher ancestors of the Categoria are not on this row.
        /// </summary>
        public long? CategoriaPadreId { get; set; }
        public string CodiceCategoriaPadre { get; set; }
        public string CategoriaPadre { get; set; }
        public long? RepartoId { get; set; }
        public string CodiceReparto { get; set; }
        public string Reparto { get; set; }
        /// <summary>
        /// Only one parent level is stored for the Reparto as well.
        /// </summary>
        public long? RepartoPadreId { get; set; }
        public string CodiceRepartoPadre { get; set; }
        public string RepartoPadre { get; set; }
    }
}
