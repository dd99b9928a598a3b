/*
 * Carries the writable PubblicaAmministrazione fields of an invoice, inheriting BaseEntityDtoSave.
 * Its members match FatturaPubblicaAmministrazioneDtoIudSave one for one, though the two classes
 * sit in different namespaces.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaPubblicaAmministrazione
{
    /// <summary>
    /// SAVE FATTURA PUBBLICA AMMINISTRAZIONE
    /// </summary>
    public class FatturaPubblicaAmministrazioneDtoSave : BaseEntityDtoSave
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
