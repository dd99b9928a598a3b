/*
 * Links one subject to another, as a read class that shows the linked subject's name, contacts and
 * role flags, and a save class that carries the two keys.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoLegame
{
    public class SoggettoLegameDto : BaseAziendaEntityDto
    {
        public string SoggettoCollegatoDescrizione { get; set; }
        public string SoggettoCollegatoNome { get; set; }
        public string SoggettoCollegatoCognome { get; set; }
        public string SoggettoCollegatoTelefono { get; set; }
        public string SoggettoCollegatoTelefono2 { get; set; }
        public string SoggettoCollegatoFax { get; set; }
        public string SoggettoCollegatoEmail { get; set; }
        public bool SoggettoCollegatoIsCliente { get; set; }
        public bool SoggettoCollegatoIsFornitore { get; set; }
        public bool SoggettoCollegatoIsAgente { get; set; }
        public bool SoggettoCollegatoIsContatto { get; set; }

        /// <summary>
        /// Both keys are plain long, so an omitted one reads as 0, and nothing here stops a subject
        /// from linking to itself.
        /// </summary>
        public long SoggettoId { get; set; }
        public long SoggettoCollegatoId { get; set; }
    }

    public class SoggettoLegameDtoSave : BaseEntityDtoSave
    {
        public long SoggettoId { get; set; }
        public long SoggettoCollegatoId { get; set; }
    }
}
