/*
 * Carries only a TemplateDocumentoType value on top of BaseAziendaAnagraficaEntity.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    public class TipoDocumento : BaseAziendaAnagraficaEntity
    {
        public TemplateDocumentoType TemplateDocumentoType { get; set; }
    }
}
