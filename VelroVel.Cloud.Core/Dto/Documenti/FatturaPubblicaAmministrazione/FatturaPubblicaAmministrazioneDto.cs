/*
 * Holds the PubblicaAmministrazione data tied to one invoice through a required FatturaId. It has
 * an enum with its display label, the Cig and Cup strings, a document number and date, and
 * IdentificativoCliente.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaPubblicaAmministrazione
{
    /// <summary>
    /// DTO FATTURA PUBBLICA AMMINISTRAZIONE
    /// </summary>
    public class FatturaPubblicaAmministrazioneDto : BaseAziendaEntityDto
    {
        //TABELLE ESTERNE
        public string PubblicaAmministrazioneTypeDescrizione { get; set; }

        //CAMPI DB
        public long FatturaId { get; set; }
        public PubblicaAmministrazioneType PubblicaAmministrazioneType { get; set; }           // da enum
        public string Cig { get; set; }
        public string Cup { get; set; }
        public string NumeroDocumento { get; set; }
        /// <summary>
        /// DataDocumento is nullable, so an absent date is null rather than DateTime.MinValue.
        /// </summary>
        public System.DateTime? DataDocumento { get; set; }
        public string IdentificativoCliente { get; set; }
    }
}
