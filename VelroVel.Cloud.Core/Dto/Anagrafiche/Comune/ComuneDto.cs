/*
 * Pairs a read class and a save class for a municipality. The read class adds text and keys of the
 * linked province and its state to the province key, while the save class sends the province key,
 * postal code and coordinates instead.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Comune
{
    public class ComuneDto : BaseAziendaEntityDto
    {
        public string ProvinciaDescrizione { get; set; }
        public string ProvinciaCodice { get; set; }
        /// <summary>
        /// Plain long, unlike ProvinciaId, so it reads 0 when no value is set.
        /// </summary>
        public long ProvinciaStatoId { get; set; }
        public string ProvinciaStatoDescrizione { get; set; }
        public string ProvinciaStatoCodice { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? ProvinciaId { get; set; }
        public string CAP { get; set; }
    }

    public class ComuneDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long? ProvinciaId { get; set; }
        public string CAP { get; set; }
        /// <summary>
        /// The coordinates appear only on the save class and are not returned by the read class.
        /// </summary>
        public decimal? Latitudine { get; set; }
        public decimal? Longitudine { get; set; }
    }
}
