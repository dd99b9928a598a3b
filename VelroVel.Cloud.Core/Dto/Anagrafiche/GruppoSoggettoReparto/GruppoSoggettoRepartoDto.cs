/*
 * Read and save shapes that link a GruppoSoggetto to a Reparto through nullable ids. The read
 * shape also carries both descriptions for display, and the save shape leaves them out.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.GruppoSoggettoReparto
{
    public class GruppoSoggettoRepartoDto : BaseAziendaEntityDto
    {
        public string GruppoSoggettoDescrizione { get; set; }
        public string RepartoDescrizione { get; set; }
        public string Codice { get; set; }
        public long? GruppoSoggettoId { get; set; }
        public long? RepartoId { get; set; }
    }

    public class GruppoSoggettoRepartoDtoSave : BaseCodiceDtoSave
    {
        public long? GruppoSoggettoId { get; set; }
        public long? RepartoId { get; set; }
    }
}
