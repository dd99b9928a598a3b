/*
 * Holds a language as a save class and a read class that share the language tag; the read class
 * also declares Codice and Descrizione itself.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Lingua
{
    public class LinguaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public string TagIETF { get; set; }
    }

    public class LinguaDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string TagIETF { get; set; }
    }
}
