/*
 * One row per template on which a reason property may be used, so a property covering several
 * templates has several rows, each tied to it by the required property id.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    /// <summary>
    /// Document templates to which a reason property applies.
    /// </summary>
    public class ProprietaCausaleDocumentoTemplateDocumento : BaseAziendaCodiceEntity
    {
        public virtual ProprietaCausaleDocumento ProprietaCausaleDocumento { get; set; }
        public long ProprietaCausaleDocumentoId { get; set; }
        public TemplateDocumentoType TemplateDocumentoType { get; set; }
    }
}
