/*
 * Write shape of the Attivita-to-GruppoSoggetto link, carrying just the two ids.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AttivitaGruppoSoggetto
{
    public class AttivitaGruppoSoggettoDtoSave : BaseCodiceDtoSave
    {
        public long AttivitaId { get; set; }
        public long GruppoSoggettoId { get; set; }
    }
}
