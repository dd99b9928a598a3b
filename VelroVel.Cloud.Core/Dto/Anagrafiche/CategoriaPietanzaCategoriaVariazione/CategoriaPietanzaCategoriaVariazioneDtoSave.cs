/*
 * Write payload for the CategoriaPietanza–CategoriaVariazione link: the read model's two ids and
 * three flags, without its code and description strings.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaPietanzaCategoriaVariazione
{
    public class CategoriaPietanzaCategoriaVariazioneDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        /// <summary>
        /// Non-nullable longs, so an omitted id binds as 0 rather than null.
        /// </summary>
        public long CategoriaPietanzaId { get; set; }
        public long CategoriaVariazioneId { get; set; }
        public bool IsObbligatoria { get; set; }
        public bool IsVisibileDispositivoSelfOrderApp { get; set; }
        public bool IsVisibileDispositivoTotem { get; set; }


        public CategoriaPietanzaCategoriaVariazioneDtoSave()
        {
        }
    }
}
