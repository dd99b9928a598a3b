/*
 * Holds a code and description pair, plus a second code and description pair for the component,
 * all as plain strings.
 */
namespace VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware
{
    public class ComponenteLicenziatoObject
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string CodiceComponente { get; set; }
        public string DescrizioneComponente { get; set; }
    }
}
