/*
 * Has the same quantity columns and required Prodotto, Magazzino and UnitaMisura links as
 * Giacenza, plus a DataGiornoCompetenza.
 */
using System;
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche.Giacenza
{
    public class GiacenzaGiornaliera : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// Nullable, so a row may have no date. Nothing here limits the rows to one per day for a
        /// given Prodotto, Magazzino and UnitaMisura.
        /// </summary>
        public DateTime? DataGiornoCompetenza { get; set; }

        public virtual Prodotto Prodotto { get; set; }
        public long ProdottoId { get; set; }

        public virtual Magazzino Magazzino { get; set; }
        public long MagazzinoId { get; set; }

        public virtual UnitaMisura UnitaMisura { get; set; }
        public long UnitaMisuraId { get; set; }

        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
    }
}
