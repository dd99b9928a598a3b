/*
 * Adds two synchronous members to the ModuloCommerciale service: one returns the list of
 * TemplateDocumentoModuloCommercialeObject mappings, the other returns a ModuloCommerciale codice
 * string for a TemplateDocumentoType value.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti;
using VelroVel.Cloud.Core.Entities.Licenze;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;

namespace VelroVel.Cloud.Core.Services.Licenze
{
    public interface IModuloCommercialeService : IBaseAziendaService<ModuloCommerciale>
    {
        List<TemplateDocumentoModuloCommercialeObject> GetTemplateDocumentoModuloCommercialeMapping();

        string GetModuloCommercialeCodiceFromTemplateDocumento(FwkEnumeratori.TemplateDocumentoType templateDocumentoType);
    }
}
