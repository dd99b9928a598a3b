/*
 * Holds a tax rate as a save class and a read class. Both carry the same rate fields, and the read
 * class also declares Codice and Descrizione and a text form of the tax type next to the enum
 * value.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Imposta
{
    public class ImpostaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        /// <summary>
        /// Non-nullable, so an omitted rate reads as 0.
        /// </summary>
        public decimal Percentuale { get; set; }
        public string Note { get; set; }
        public TipoImpostaType TipoImpostaType { get; set; }
        public string CodiceNaturaIva { get; set; }
    }

    public class ImpostaDto : BaseAziendaEntityDto
    {
        public string TipoImpostaTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public decimal Percentuale { get; set; }
        public string Note { get; set; }
        public TipoImpostaType TipoImpostaType { get; set; }
        public string CodiceNaturaIva { get; set; }
    }
}
