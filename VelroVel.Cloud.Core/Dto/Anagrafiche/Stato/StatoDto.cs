/*
 * Holds a state as a read class and a save class. The save class declares the printable
 * description, Iso3 and the numeric code, and the read class declares Codice and Descrizione as
 * well.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Stato
{
    public class StatoDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string DescrizioneStampabile { get; set; }
        public string Iso3 { get; set; }
        /// <summary>
        /// Nullable, so a state can have no numeric code.
        /// </summary>
        public int? CodiceNumerico { get; set; }
    }

    public class StatoDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public string DescrizioneStampabile { get; set; }
        public string Iso3 { get; set; }
        public int? CodiceNumerico { get; set; }
    }
}
