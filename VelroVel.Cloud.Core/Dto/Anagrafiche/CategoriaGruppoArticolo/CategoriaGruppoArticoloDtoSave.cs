/*
 * Save shape for the group-article link, built on BaseCodiceDescrizioneEmptyAllowedDtoSave and
 * carrying the two ids, Ordine, IsInclusa and one extra flag.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Entities;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppoArticolo{
    public class CategoriaGruppoArticoloDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {    
        public long CategoriaGruppoId { get; set; }
        public long ArticoloId { get; set; }
        public int Ordine { get; set; }
        public bool IsInclusa { get; set; }
    
      /// <summary>
      /// This flag has no counterpart in CategoriaGruppoArticoloDto; as a bool it is false whenever
      /// a caller omits it.
      /// </summary>
      public bool IsScartaRigaPizTabDettagliGruppiVariazioniChangeTracking { get; set; }

    }
}
