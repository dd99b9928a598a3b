/*
 * Two flat property bags share one set of core fields: causal and entity ids, a field-name string,
 * an obligatory flag and a type enum. CausaleDocumentoValidatoreDto is the read shape.
 * CausaleDocumentoValidatoreDtoSave is the write shape and sits on a code-bearing base.
 */
using System.ComponentModel.DataAnnotations;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Documenti.CausaleDocumentoValidatore
{
    public class CausaleDocumentoValidatoreDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Plain text alongside the CausaleDocumentoValidatoreType enum; nothing in the class keeps
        /// the two in step, so whoever fills the DTO sets both.
        /// </summary>
        public string CausaleDocumentoValidatoreTypeDescrizione { get; set; }

        public string Codice { get; set; }
        public long CausaleDocumentoId { get; set; }
        public long EntitaId { get; set; }
        public string NomeCampoDto { get; set; }
        public bool IsObbligatorio { get; set; }
        public FwkEnumeratori.CausaleDocumentoValidatoreType CausaleDocumentoValidatoreType { get; set; }
    }
    public class CausaleDocumentoValidatoreDtoSave : BaseCodiceDtoSave
    {
        public long CausaleDocumentoId { get; set; }
        public long EntitaId { get; set; }
        public string NomeCampoDto { get; set; }
        public bool IsObbligatorio { get; set; }
        public FwkEnumeratori.CausaleDocumentoValidatoreType CausaleDocumentoValidatoreType { get; set; }
    }
}
