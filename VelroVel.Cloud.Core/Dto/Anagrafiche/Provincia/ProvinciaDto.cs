/*
 * Holds a province as a read class and a save class. Both carry optional region and state keys,
 * and the read class adds their text and the state code.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Provincia
{
    public class ProvinciaDto : BaseAziendaEntityDto
    {
        public string RegioneDescrizione { get; set; }
        public string StatoDescrizione { get; set; }
        public string StatoCodice { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? RegioneId { get; set; }
        public long? StatoId { get; set; }
    }

    public class ProvinciaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long? StatoId { get; set; }
        public long? RegioneId { get; set; }
    }
}
