/*
 * Ties a CausaleDocumento to an Entita and names a DTO field, with an IsObbligatorio flag and a
 * CausaleDocumentoValidatoreType value.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Documenti
{
    public class CausaleDocumentoValidatore : BaseAziendaCodiceEntity
    {
        public virtual CausaleDocumento CausaleDocumento { get; set; }
        public long CausaleDocumentoId { get; set; }
        public virtual Entita Entita { get; set; }
        public long EntitaId { get; set; }
        public bool IsObbligatorio { get; set; }
        /// <summary>
        /// NomeCampoDto is a plain string, so renaming the DTO property it names is not caught at
        /// compile time.
        /// </summary>
        public string NomeCampoDto { get; set; }
        public CausaleDocumentoValidatoreType CausaleDocumentoValidatoreType { get; set; }
    }
}
