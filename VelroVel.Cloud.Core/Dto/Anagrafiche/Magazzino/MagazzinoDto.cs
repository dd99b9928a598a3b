/*
 * Read-side warehouse record with optional links to a speed and a size characteristic, their
 * descriptions, and a flag marking the warehouse as a shop.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Magazzino
{
    public class MagazzinoDto : BaseAziendaEntityDto
    {
        public string CaratteristicaMagazzinoDimensioneDescrizione { get; set; }
        public string CaratteristicaMagazzinoVelocitaDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? CaratteristicaMagazzinoVelocitaId { get; set; }
        public long? CaratteristicaMagazzinoDimensioneId { get; set; }
        public bool IsNegozio { get; set; }
    }
}
