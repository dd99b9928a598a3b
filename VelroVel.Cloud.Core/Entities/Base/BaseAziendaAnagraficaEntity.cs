/*
 * Adds a Descrizione string on top of the Codice inherited from BaseAziendaCodiceEntity.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class BaseAziendaAnagraficaEntity : BaseAziendaCodiceEntity
    {
        public string Descrizione { get; set; }
    }
}
