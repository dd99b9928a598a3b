/*
 * Holds a region as a save class with no members of its own and a read class that declares Codice
 * and Descrizione.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Regione
{
    public class RegioneDtoSave : BaseCodiceDescrizioneDtoSave
    {
    }

    public class RegioneDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
