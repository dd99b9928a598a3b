/*
 * Defines one selectable option of a reason property. Reason details and property values point to
 * it by id, and it states its value as text, as a document type or as a warehouse.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    /// <summary>
    /// Option of a reason property; the detail type says which of the value fields applies.
    /// </summary>
    public class ProprietaCausaleDocumentoDettaglio : BaseAziendaAnagraficaEntity
    {
        public virtual ProprietaCausaleDocumento ProprietaCausaleDocumento { get; set; }
        public long ProprietaCausaleDocumentoId { get; set; }
        public ProprietaCausaleDettaglioType ProprietaCausaleDettaglioType { get; set; }
        public string Valore { get; set; }
        public virtual TipoDocumentoCausaleDocumento TipoDocumentoCausaleDocumento { get; set; }
        /// <summary>
        /// Both reference keys are nullable, so options that hold only text can leave them empty.
        /// </summary>
        public Nullable<long> TipoDocumentoCausaleDocumentoId { get; set; }
        public virtual Magazzino Magazzino { get; set; }
        public Nullable<long> MagazzinoId { get; set; }
    }
}
