/*
 * Holds a document number with its year, document type and section. The read class adds the type
 * and section descriptions, and the save class carries the keys, year and number.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Progressivo
{
    public class ProgressivoDto : BaseAziendaEntityDto
    {
        public string TipoDocumentoDescrizione { get; set; }
        public string SezionaleDescrizione { get; set; }
        public int Anno { get; set; }
        public long TipoDocumentoId { get; set; }
        public long SezionaleId { get; set; }
        /// <summary>
        /// A long, so the number has the full 64-bit range, while Anno is an int.
        /// </summary>
        public long NumeroProgressivo { get; set; }
    }

    public class ProgressivoDtoSave : BaseEntityDtoSave
    {
        public int Anno { get; set; }
        public long TipoDocumentoId { get; set; }
        public long SezionaleId { get; set; }
        public long NumeroProgressivo { get; set; }
    }
}
