/*
 * Write model with the same four fields as PrecontoSpesaDto; ImpostaId is a plain long here,
 * unlike the nullable ImpostaId on PreventivoDto.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
namespace VelroVel.Cloud.Core.Dto.Documenti.PrecontoSpesa
{
    public class PrecontoSpesaDtoSave : BaseEntityDtoSave
    {
        public long PrecontoId { get; set; }
        public FwkEnumeratori.DocumentoSpeseType DocumentoSpeseType { get; set; }
        public decimal ImportoSenzaImposta { get; set; }
        public long ImpostaId { get; set; }
    }
}
