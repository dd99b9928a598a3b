/*
 * Records a software activation against a required AziendaId with a licence code and a note. The
 * read class adds the company's code and description, which the save class leaves out, so only the
 * id travels on save.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Licenze.AttivazioneSoftware
{
    public class AttivazioneSoftwareDto : BaseAziendaEntityDto
    {
        public string AziendaCodice { get; set; }
        public string AziendaDescrizione { get; set; }
        public string CodiceLicenza { get; set; }
        public string A { get; set; }
        public string B { get; set; }
        /// <summary>
        /// A plain long, so an unset value is 0 on a new instance, not null.
        /// </summary>
        public long AziendaId { get; set; }
        public string Note { get; set; }
    }

    public class AttivazioneSoftwareDtoSave : BaseEntityDtoSave
    {
        public string CodiceLicenza { get; set; }
        public string A { get; set; }
        public string B { get; set; }
        public long AziendaId { get; set; }
        public string Note { get; set; }
    }
}
