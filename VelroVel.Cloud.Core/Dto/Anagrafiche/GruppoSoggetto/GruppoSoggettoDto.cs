/*
 * Read and save shapes for a GruppoSoggetto; the save shape adds no members, so all it carries
 * comes from its base class.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.GruppoSoggetto
{
    public class GruppoSoggettoDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }

    public class GruppoSoggettoDtoSave : BaseCodiceDescrizioneDtoSave
    {

    }
}
