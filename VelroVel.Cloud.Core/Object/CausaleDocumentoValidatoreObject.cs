/*
 * Describes one validator on a CausaleDocumento: its code and type, the entity id it applies to,
 * whether it is mandatory, and a DTO field name.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class CausaleDocumentoValidatoreObject
    {
        public string CausaleDocumentoValidatoreCodice { get; set; }
        public long CausaleDocumentoId { get; set; }
        public FwkEnumeratori.CausaleDocumentoValidatoreType CausaleDocumentoValidatoreType { get; set; }
        public long EntitaId { get; set; }
        public bool IsObbligatorio { get; set; }
        public string NomeCampoDto { get; set; }
    }
}
