/*
 * Read model for the link between a CategoriaPietanza and a CategoriaVariazione. It carries both
 * ids, three flags, and the variation category's code and description.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaPietanzaCategoriaVariazione
{
    public class CategoriaPietanzaCategoriaVariazioneDto : Base.BaseAziendaEntityDto
    {
        /// <summary>
        /// Description and code have no counterpart in the save DTO, so they only flow outward.
        /// </summary>
        public string CategoriaVariazioneDescrizione { get; set; }
        public string CategoriaVariazioneCodice { get; set; }
        public long CategoriaPietanzaId { get; set; }
        public long CategoriaVariazioneId { get; set; }
        public bool IsObbligatoria { get; set; }
        public bool IsVisibileDispositivoSelfOrderApp { get; set; }
        public bool IsVisibileDispositivoTotem { get; set; }


        public CategoriaPietanzaCategoriaVariazioneDto()
        {
        }
    }
}
