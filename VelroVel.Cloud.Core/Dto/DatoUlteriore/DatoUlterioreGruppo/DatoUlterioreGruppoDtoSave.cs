/*
 * Save shape for a DatoUlteriore group: the base code and description, plus entity and order.
 */
namespace VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlterioreGruppo
{
    public class DatoUlterioreGruppoDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public long EntitaId { get; set; }
        public int Ordine { get; set; }
    }
}
