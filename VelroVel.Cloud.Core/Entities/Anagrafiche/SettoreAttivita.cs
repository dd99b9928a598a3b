/*
 * Adds an optional CategoriaAttivita link to the base lookup entity; the property is not virtual,
 * so lazy loading does not fill it.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class SettoreAttivita : BaseAziendaAnagraficaEntity
    {
        public CategoriaAttivita CategoriaAttivita { get; set; }
        public long? CategoriaAttivitaId { get; set; }
    }
}
