/*
 * Join row pairing a line reason with one property option through two required keys.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    /// <summary>
    /// Links a line reason to one chosen property value.
    /// </summary>
    public class CausaleRigaDocumentoDettaglio : BaseAziendaCodiceEntity
    {
        public virtual CausaleRigaDocumento CausaleRigaDocumento { get; set; }
        public long CausaleRigaDocumentoId { get; set; }

        public virtual ProprietaCausaleRigaDocumentoDettaglio ProprietaCausaleRigaDocumentoDettaglio { get; set; }
        /// <summary>
        /// Non-nullable, so a row cannot exist without its option, just as it cannot without its
        /// reason.
        /// </summary>
        public long ProprietaCausaleRigaDocumentoDettaglioId { get; set; }
    }
}
