using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.Entita
{
    /// <summary>
    /// Read model for an entity of the permission system, found by its code (e.g. "Articolo").
    /// </summary>
    public class EntitaDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
