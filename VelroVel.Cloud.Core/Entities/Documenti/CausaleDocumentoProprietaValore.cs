/*
 * Stores one string Valore for a CausaleDocumento, a ProprietaCausaleDocumento and a
 * ProprietaCausaleDocumentoDettaglio, all three referenced by non-nullable long ids. It may also
 * point to a TipoDocumentoCausaleDocumento and a Magazzino through nullable ids.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    public class CausaleDocumentoProprietaValore : BaseAziendaAnagraficaEntity
    {
        public virtual CausaleDocumento CausaleDocumento { get; set; }
        public long CausaleDocumentoId { get; set; }
        public virtual ProprietaCausaleDocumento ProprietaCausaleDocumento { get; set; }
        public long ProprietaCausaleDocumentoId { get; set; }
        public virtual ProprietaCausaleDocumentoDettaglio ProprietaCausaleDocumentoDettaglio { get; set; }
        public long ProprietaCausaleDocumentoDettaglioId { get; set; }
        /// <summary>
        /// Valore is a string whatever the property holds, so a number or date stored here must be
        /// converted by the code that reads or writes it.
        /// </summary>
        public string Valore { get; set; }
        public virtual TipoDocumentoCausaleDocumento TipoDocumentoCausaleDocumento { get; set; }
        public Nullable<long> TipoDocumentoCausaleDocumentoId { get; set; }
        public virtual Magazzino Magazzino { get; set; }
        /// <summary>
        /// MagazzinoId is nullable, like TipoDocumentoCausaleDocumentoId above, so null means that
        /// no Magazzino is linked.
        /// </summary>
        public Nullable<long> MagazzinoId { get; set; }
    }
}
