/*
 * Read shape of one DatoUlteriore field definition: its code, description, group, display order,
 * type and grid visibility, plus display descriptions of its group, type and group entity, with
 * that entity's id nullable.
 */
namespace VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlteriore
{
    public class DatoUlterioreDto : Base.BaseAziendaEntityDto
    {
        public string DatoUlterioreGruppoDescrizione { get; set; }
        public string DatoUlterioreTypeDescrizione { get; set; }
        public string DatoUlterioreGruppoEntitaDescrizione { get; set; }
        public long? DatoUlterioreGruppoEntitaId { get; set; }

        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long DatoUlterioreGruppoId { get; set; }
        public int Ordine { get; set; }
        public FwkEnumeratori.DatoUlterioreType DatoUlterioreType { get; set; }
        public bool IsVisualizzaInGriglia { get; set; }
    }
}
