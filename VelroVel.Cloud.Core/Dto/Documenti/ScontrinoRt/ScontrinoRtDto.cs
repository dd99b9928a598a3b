/*
 * Read model for a ScontrinoRt record: an optional ScontrinoId, a Guid string, MatricolaFiscaleRt,
 * and the content as ScontrinoRtXml text and ScontrinoRtPdf bytes; it derives from BaseEntityDto,
 * not BaseAziendaEntityDto.
 */
using VelroVel.Cloud.Core.Dto.Base;
namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoRt
{
    public class ScontrinoRtDto : BaseEntityDto
    {
        public long? ScontrinoId { get; set; }
        public string Guid { get; set; }
        public string MatricolaFiscaleRt { get; set; }
        public string ScontrinoRtXml { get; set; }
        public byte[] ScontrinoRtPdf { get; set; }
    }
}
