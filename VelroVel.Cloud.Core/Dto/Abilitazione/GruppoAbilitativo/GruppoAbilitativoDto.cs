using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Abilitazione.GruppoAbilitativoDettaglio;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.GruppoAbilitativo
{
    /// <summary>
    /// Read model for a permission group with its per-entity details.
    /// </summary>
    public class GruppoAbilitativoDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public List<GruppoAbilitativoDettaglioDto> GruppoAbilitativoDettagliDto { get; set; }
    }
}
