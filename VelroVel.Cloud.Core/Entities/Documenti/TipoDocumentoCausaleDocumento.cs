/*
 * Links one TipoDocumento to one CausaleDocumento, both referenced by non-nullable long ids.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    public class TipoDocumentoCausaleDocumento : BaseAziendaAnagraficaEntity
    {
        public virtual TipoDocumento TipoDocumento { get; set; }
        public long TipoDocumentoId { get; set; }
        public virtual CausaleDocumento CausaleDocumento { get; set; }
        public long CausaleDocumentoId { get; set; }

        /// <summary>
        /// [NotMapped] keeps IsCausaleAttiva out of the stored columns, so its value exists only on
        /// the loaded object.
        /// </summary>
        [NotMapped]
        public bool IsCausaleAttiva { get; set; }
    }
}
