/*
 * Save shape matching GiacenzaGiornalieraDto property for property, with Codice and Descrizione
 * inherited from BaseCodiceDescrizioneDtoSave. Its ids are non-nullable longs and are 0 when
 * omitted.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.GiacenzaGiornaliera
{
    public class GiacenzaGiornalieraDtoSave : BaseCodiceDescrizioneDtoSave
    {
        //Date        
        public DateTime? DataGiornoCompetenza { get; set; }

        //Ids
        public long ProdottoId { get; set; }
        public long MagazzinoId { get; set; }
        public long UnitaMisuraId { get; set; }

        //Dati
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
    }
}
