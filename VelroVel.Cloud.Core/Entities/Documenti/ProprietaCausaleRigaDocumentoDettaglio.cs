/*
 * Gives a ProprietaCausaleRigaDocumento a string Valore; the parent id is a non-nullable long, so
 * every dettaglio carries one.
 */
using VelroVel.Cloud.Core.Entities.Base;


namespace VelroVel.Cloud.Core.Entities.Documenti
{
    public class ProprietaCausaleRigaDocumentoDettaglio : BaseAziendaAnagraficaEntity
    {
        public virtual ProprietaCausaleRigaDocumento ProprietaCausaleRigaDocumento { get; set; }
        public long ProprietaCausaleRigaDocumentoId { get; set; }
        public string Valore { get; set; }
    }
}
