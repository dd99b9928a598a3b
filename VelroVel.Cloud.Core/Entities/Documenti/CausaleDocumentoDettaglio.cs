/*
 * Stores one setting of a document reason. It points to the reason and to the chosen property
 * option, and holds the configured value as text, as a document-type reference or as a warehouse
 * reference.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    /// <summary>
    /// Reason setting for one property option.
    /// </summary>
    public class CausaleDocumentoDettaglio : BaseAziendaCodiceEntity
    {
        public virtual CausaleDocumento CausaleDocumento { get; set; }
        /// <summary>
        /// Required key, so every detail row belongs to exactly one reason.
        /// </summary>
        public long CausaleDocumentoId { get; set; }
        public virtual ProprietaCausaleDocumentoDettaglio ProprietaCausaleDocumentoDettaglio { get; set; }
        public long ProprietaCausaleDocumentoDettaglioId { get; set; }
        public string Valore { get; set; }
        public virtual TipoDocumentoCausaleDocumento TipoDocumentoCausaleDocumento { get; set; }
        /// <summary>
        /// Nullable, so rows whose option holds text or a warehouse can leave it empty.
        /// </summary>
        public Nullable<long> TipoDocumentoCausaleDocumentoId { get; set; }
        public virtual Magazzino Magazzino { get; set; }
        public Nullable<long> MagazzinoId { get; set; }
        /// <summary>
        /// Marks a value customised away from the option's default.
        /// </summary>
        public bool IsPersonalizzazione { get; set; }
    }
}
