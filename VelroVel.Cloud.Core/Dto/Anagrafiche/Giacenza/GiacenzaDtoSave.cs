/*
 * Save shape of a stock row: the Codice/Descrizione base plus the three ids, three quantities and
 * IsImportata from GiacenzaDto, without its display strings.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Giacenza{
	public class GiacenzaDtoSave : BaseCodiceDescrizioneDtoSave
    {
      public long ProdottoId { get; set; }
      
      public long MagazzinoId { get; set; }
      
      public long UnitaMisuraId { get; set; }
      
      public decimal QtaGiacenza { get; set; }
      
      public decimal QtaImpegnata { get; set; }
      
      public decimal QtaOrdinata { get; set; }
      
      /// <summary>
      /// IsImportata is false whenever a caller omits it.
      /// </summary>
      public bool IsImportata { get; set; }

	}
}
