/*
 * Save shape for a DatoUlteriore field: code and description come from the base, and group, order,
 * type and grid flag are added.
 */
namespace VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlteriore
{
    public class DatoUlterioreDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public long DatoUlterioreGruppoId { get; set; }
        public int Ordine { get; set; }
        public FwkEnumeratori.DatoUlterioreType DatoUlterioreType { get; set; }

        public bool IsVisualizzaInGriglia { get; set; }
    }
}
