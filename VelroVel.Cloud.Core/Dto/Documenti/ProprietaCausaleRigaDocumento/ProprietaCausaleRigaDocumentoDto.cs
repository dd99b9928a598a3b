/*
 * A read shape with code and description only; no save type is declared beside it.
 */
namespace VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleRigaDocumento
{
    using VelroVel.Cloud.Core.Dto.Base;

    public class ProprietaCausaleRigaDocumentoDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
