/*
 * Describes an extra charge on a document, with its kind, its amount before tax and a required tax
 * reference; each document type's charge class inherits it.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Entities.Documenti.Base
{
    public class BaseSpesaDocumentoEntity : BaseAziendaEntity
    {
        public DocumentoSpeseType DocumentoSpeseType { get; set; }
        public decimal ImportoSenzaImposta { get; set; }

        public virtual Imposta Imposta { get; set; }
        public long ImpostaId { get; set; }
    }
}
