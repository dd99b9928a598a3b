/*
 * Holds a department that can point to a parent department by a nullable key, as a save class and
 * a read class.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Reparto
{
    public class RepartoDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long? RepartoPadreId { get; set; }
    }

    public class RepartoDto : BaseAziendaEntityDto
    {
        public string RepartoPadreDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? RepartoPadreId { get; set; }
        /// <summary>
        /// Only on the read class, so it is never sent through the save class.
        /// </summary>
        public string Path { get; set; }
    }
}
