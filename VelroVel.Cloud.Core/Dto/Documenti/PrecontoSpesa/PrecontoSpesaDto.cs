/*
 * Read model for a PrecontoSpesa: its PrecontoId, a DocumentoSpeseType, an ImportoSenzaImposta
 * amount and an ImpostaId.
 */
using VelroVel.Cloud.Core.Dto.Base;
namespace VelroVel.Cloud.Core.Dto.Documenti.PrecontoSpesa
{
    public class PrecontoSpesaDto : BaseAziendaEntityDto
    {
        public long PrecontoId { get; set; }
        public FwkEnumeratori.DocumentoSpeseType DocumentoSpeseType { get; set; }
        public decimal ImportoSenzaImposta { get; set; }
        public long ImpostaId { get; set; }
    }
}
