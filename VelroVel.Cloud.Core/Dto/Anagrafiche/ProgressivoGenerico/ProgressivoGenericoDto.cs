/*
 * Read and save shapes with matching Anno, ProgressivoGenericoType and NumeroProgressivo fields.
 * None is nullable, so an unset value arrives as zero or as the enum's default.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ProgressivoGenerico
{
    public class ProgressivoGenericoDto : BaseAziendaEntityDto
    {
        public int Anno { get; set; }
        public FwkEnumeratori.ProgressivoGenericoType ProgressivoGenericoType { get; set; }
        public long NumeroProgressivo { get; set; }
    }

    /// <summary>
    /// Derives from BaseEntityDtoSave, while every other save shape in these files derives from a
    /// base whose name starts with BaseCodice.
    /// </summary>
    public class ProgressivoGenericoDtoSave : BaseEntityDtoSave
    {
        public int Anno { get; set; }
        public FwkEnumeratori.ProgressivoGenericoType ProgressivoGenericoType { get; set; }
        public long NumeroProgressivo { get; set; }
    }
}
