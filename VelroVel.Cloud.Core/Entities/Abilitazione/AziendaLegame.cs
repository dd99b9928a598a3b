/*
 * Link row between two Azienda records: AziendaPadreId and AziendaFiglioId are non-nullable, so
 * both ends are required, and AziendaLegameType classifies the link.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class AziendaLegame : BaseEntity
    {
        public string Descrizione { get; set; }
        public virtual Azienda AziendaPadre { get; set; }
        public long AziendaPadreId { get; set; }
        public virtual Azienda AziendaFiglio { get; set; }
        public long AziendaFiglioId { get; set; }
        public AziendaLegameType AziendaLegameType { get; set; }
    }
}
