/*
 * Mirrors CausaleDocumento at row level: a TemplateDocumentoType plus a collection of
 * CausaleRigaDocumentoDettaglio rows.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    public class CausaleRigaDocumento : BaseAziendaAnagraficaEntity
    {
        public TemplateDocumentoType TemplateDocumentoType { get; set; }
        public virtual ICollection<CausaleRigaDocumentoDettaglio> CausaliRigheDocumentiDettagli { get; set; }

        public CausaleRigaDocumento()
        {
            // Initialised to an empty HashSet so the collection is not null after construction,
            // and an item equal to one already present is ignored on add.
            CausaliRigheDocumentiDettagli = new HashSet<CausaleRigaDocumentoDettaglio>();
        }
    }
}
