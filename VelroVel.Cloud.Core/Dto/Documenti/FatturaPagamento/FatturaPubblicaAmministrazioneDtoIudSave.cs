/*
 * Carries the FatturaPubblicaAmministrazione fields of an invoice in the IUD save shape. It is
 * declared in the FatturaPagamento namespace, not in FatturaPubblicaAmministrazione like its read
 * and save counterparts, so callers must import FatturaPagamento to use it.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaPagamento
{
    /// <summary>
    /// IUDSAVE FATTURA PUBBLICA AMMINISTRAZIONE
    /// </summary>
    public class FatturaPubblicaAmministrazioneDtoIudSave : BaseEntityDtoIudSave
    {
        //CAMPI DB
        public long FatturaId { get; set; }
        public PubblicaAmministrazioneType PubblicaAmministrazioneType { get; set; }           // da enum
        public string Cig { get; set; }
        public string Cup { get; set; }
        public string NumeroDocumento { get; set; }
        public System.DateTime? DataDocumento { get; set; }
        public string IdentificativoCliente { get; set; }
    }
}
