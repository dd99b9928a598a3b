/*
 * Valuta extends BaseAziendaAnagraficaEntity with a single Simbolo string.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class Valuta : BaseAziendaAnagraficaEntity
    {
        public string Simbolo { get; set; }
    }
}
