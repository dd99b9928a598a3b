/*
 * Ties a line-reason property to one document template. Several rows let one property apply to
 * several templates, and each row needs the property's id.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Documenti
{

    /// <summary>
    /// Document templates to which a line property applies.
    /// </summary>
    public class ProprietaCausaleRigaDocumentoTemplateDocumento : BaseAziendaCodiceEntity
    {
        public virtual ProprietaCausaleRigaDocumento ProprietaCausaleRigaDocumento { get; set; }
        public long ProprietaCausaleRigaDocumentoId { get; set; }
        public TemplateDocumentoType TemplateDocumentoType { get; set; }
    }
}
