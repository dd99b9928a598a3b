/*
 * Adds one warehouse-characteristic kind to the company master-data fields inherited from
 * BaseAziendaAnagraficaEntity.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Warehouse characteristic, typed by TipoCaratteristicaMagazzinoType.
    /// </summary>
    public class CaratteristicaMagazzino : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// This enum is not nullable, so a new record left unset takes the enum's zero value.
        /// </summary>
        public TipoCaratteristicaMagazzinoType TipoCaratteristicaMagazzinoType { get; set; }
    }
}
