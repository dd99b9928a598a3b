/*
 * Write model with the same five fields; ScontrinoId is nullable, so a record can be saved with no
 * ScontrinoId, and the PDF travels as a raw byte array.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoRt
{
    public class ScontrinoRtDtoSave : BaseEntityDtoSave
    {
        public long? ScontrinoId { get; set; }
        public string Guid { get; set; }
        public string MatricolaFiscaleRt { get; set; }
        public string ScontrinoRtXml { get; set; }
        public byte[] ScontrinoRtPdf { get; set; }
    }
}
