/*
 * Save shape of a warehouse: the two optional characteristic ids and the shop flag.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Magazzino
{
    public class MagazzinoDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long? CaratteristicaMagazzinoVelocitaId { get; set; }
        public long? CaratteristicaMagazzinoDimensioneId { get; set; }
        public bool IsNegozio { get; set; }
    }
}
