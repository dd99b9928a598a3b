/*
 * Read model for a daily stock record: product, warehouse and unit ids, an optional day and three
 * decimal quantities.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.GiacenzaGiornaliera
{
    public class GiacenzaGiornalieraDto : BaseAziendaEntityDto
    {
        //Denormalizzazioni
        public string Codice { get; set; }
        public string Descrizione { get; set; }

        //Date        
        public DateTime? DataGiornoCompetenza { get; set; }

        //Ids
        public long ProdottoId { get; set; }
        public long MagazzinoId { get; set; }
        public long UnitaMisuraId { get; set; }

        //Dati
        public decimal QtaGiacenza { get; set; }
        /// <summary>
        /// QtaImpegnata and QtaOrdinata sit beside QtaGiacenza as separate values, and no property
        /// here combines them.
        /// </summary>
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
    }
}
