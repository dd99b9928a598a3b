/*
 * Read model of a campaign, adding Codice and Descrizione to the BaseAziendaEntityDto fields.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityCampagna
{
    public class FidelityCampagnaDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
