/*
 * Read model for a link row that pairs a FaseDocumento with a TipoDocumento and adds a sort order
 * and a personalisation flag. The properties prefixed FaseDocumento and TipoDocumento repeat data
 * from the two linked records.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.FaseDocumentoTipoDocumento
{
    public class FaseDocumentoTipoDocumentoDto : BaseAziendaEntityDto
    {
        public string TipoDocumentoDescrizione { get; set; }
        public string FaseDocumentoDescrizione { get; set; }
        public string FaseDocumentoCodice { get; set; }
        public string TipoDocumentoCodice { get; set; }
        /// <summary>
        /// These copied phase fields let a caller read the phase's status and flags from this row
        /// alone.
        /// </summary>
        public StatusDocumentoType FaseDocumentoStatusDocumentoType { get; set; }
        public bool FaseDocumentoIsFaseVisibilePerUtente { get; set; }
        public bool FaseDocumentoIsMovimentaGiacenza { get; set; }
        public string Codice { get; set; }
        public long FaseDocumentoId { get; set; }
        public long TipoDocumentoId { get; set; }
        /// <summary>
        /// Integer sort position, which is 0 when unset.
        /// </summary>
        public int Ordinamento { get; set; }
        public bool IsPersonalizzazione { get; set; }
    }
}
