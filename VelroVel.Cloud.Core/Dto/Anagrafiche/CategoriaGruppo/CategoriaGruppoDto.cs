/*
 * Read-side category-group record holding a code, a description, a nature enum, an ordering
 * integer and an active flag.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppo
{
    public class CategoriaGruppoDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public FwkEnumeratori.NaturaCategoriaType NaturaCategoriaType { get; set; }
        /// <summary>
        /// Ordine and IsAttivo are non-nullable, so an instance that is never assigned reports 0
        /// and false rather than null.
        /// </summary>
        public int Ordine { get; set; }
        public bool IsAttivo { get; set; }
		
        public CategoriaGruppoDto()
        {
        }
    }
}
