/*
 * Holds a subject's bank account as a save class and a read class. Both carry the optional subject
 * key, the branch key, account codes and three status flags. The read class adds the branch's text
 * fields and its bank's key, code and description.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoBanca
{
    public class SoggettoBancaDtoSave : BaseEntityDtoSave
    {
        public long? SoggettoId { get; set; }
        /// <summary>
        /// Plain long, so an omitted branch reads as 0, unlike the nullable SoggettoId.
        /// </summary>
        public long BancaCabId { get; set; }
        public string ContoCorrente { get; set; }
        public string Cin { get; set; }
        public string Sia { get; set; }
        public string Iban { get; set; }
        public string Swift { get; set; }
        /// <summary>
        /// The three flags are independent, and nothing here stops several accounts of one subject
        /// from being marked as the default.
        /// </summary>
        public bool IsBloccato { get; set; }
        public bool IsPredefinito { get; set; }
        public bool IsNonUtilizzare { get; set; }
    }

    public class SoggettoBancaDto : BaseAziendaEntityDto
    {
        public string BancaCabCab { get; set; }
        public string BancaCabFiliale { get; set; }
        public string BancaCabIndirizzo { get; set; }
        public string BancaCabCAP { get; set; }
        public string BancaCabComuneDescrizione { get; set; }
        public string BancaCabProvinciaDescrizione { get; set; }
        public string BancaCabStatoDescrizione { get; set; }
        public string BancaCabCodice { get; set; }
        public string BancaCabDescrizione { get; set; }
        /// <summary>
        /// Non-nullable, so it reads 0 when no bank is attached.
        /// </summary>
        public long BancaCabBancaAbiId { get; set; }
        public string BancaCabBancaAbiCodice { get; set; }
        public string BancaCabBancaAbiDescrizione { get; set; }

        public long? SoggettoId { get; set; }
        public long BancaCabId { get; set; }
        public string ContoCorrente { get; set; }
        public string Cin { get; set; }
        public string Sia { get; set; }
        public string Iban { get; set; }
        public string Swift { get; set; }
        public bool IsPredefinito { get; set; }
        public bool IsNonUtilizzare { get; set; }
        public bool IsBloccato { get; set; }
    }
}
