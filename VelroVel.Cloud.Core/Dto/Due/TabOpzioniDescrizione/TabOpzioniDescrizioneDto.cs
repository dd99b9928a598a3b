/*
 * Describes an option key with a nullable integer data type code, Area, Gruppo and SottoGruppo
 * strings and a description, in a read class and a save class with the same six members on
 * different bases.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Due.TabOpzioniDescrizione
{
    public class TabOpzioniDescrizioneDto : BaseAziendaEntityDto
    {
        public string ChiaveOpzione { get; set; }
        /// <summary>
        /// Nullable, so a description can be saved with no data type code at all.
        /// </summary>
        public int? DataTypeOpzione { get; set; }
        public string Area { get; set; }
        public string Gruppo { get; set; }
        public string SottoGruppo { get; set; }
        public string Descrizione { get; set; }
    }

    public class TabOpzioniDescrizioneDtoSave : BaseEntityDtoSave
    {
        public string ChiaveOpzione { get; set; }
        public int? DataTypeOpzione { get; set; }
        public string Area { get; set; }
        public string Gruppo { get; set; }
        public string SottoGruppo { get; set; }
        public string Descrizione { get; set; }
    }
}
