/*
 * Read shape of a DatoUlteriore group: code, description, order and the entity it applies to, with
 * that entity's description.
 */
namespace VelroVel.Cloud.Core.Dto.DatoUlteriore.DatoUlterioreGruppo
{
    public class DatoUlterioreGruppoDto : Base.BaseAziendaEntityDto
    {
        public string EntitaDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long EntitaId { get; set; }
        public int Ordine { get; set; }
    }
}
