/*
 * Read model for a FaseDocumento: a StatusDocumentoType plus four separate boolean switches, each
 * false when unset.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.FaseDocumento
{
    public class FaseDocumentoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Text form of StatusDocumentoType, present only on the read side.
        /// </summary>
        public string StatusDocumentoTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public StatusDocumentoType StatusDocumentoType { get; set; }
        public bool IsFaseVisibilePerUtente { get; set; }
        public bool IsMovimentaGiacenza { get; set; }
        public bool IsBloccaDocumento { get; set; }
        public bool IsSbloccaDocumento { get; set; }
    }
}
