/*
 * Pairs a TemplateDocumentoType value with a collection of CausaleDocumentoDettaglio rows.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    public class CausaleDocumento : BaseAziendaAnagraficaEntity
    {
        public TemplateDocumentoType TemplateDocumentoType{ get; set; }
        public virtual ICollection<CausaleDocumentoDettaglio> CausaliDocumentiDettagli { get; set; }

        public CausaleDocumento()
        {
            // Starting with an empty HashSet lets callers add details without a null check, and
            // adding an item equal to one already present leaves the set unchanged.
            CausaliDocumentiDettagli = new HashSet<CausaleDocumentoDettaglio>();
        }
    }
}
