/*
 * Pairs a TemplateDocumentoType enum value with a ModuloCommercialeCodice string.
 */
namespace VelroVel.Cloud.Core.Object
{
    public class TemplateDocumentoModuloCommercialeObject
    {
        public FwkEnumeratori.TemplateDocumentoType TemplateDocumentoType { get; set; }
        public string ModuloCommercialeCodice { get; set; }
    }
}
