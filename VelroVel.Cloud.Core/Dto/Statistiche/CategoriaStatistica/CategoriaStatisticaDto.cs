/*
 * Carries a statistic category to readers, along with display text for its parent and its type,
 * which CategoriaStatisticaDtoSave does not have.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Statistiche.CategoriaStatistica
{
    /// <summary>
    /// Statistic category. A null CategoriaStatisticaPadreId means the category has no parent.
    /// </summary>
    public class CategoriaStatisticaDto : BaseAziendaEntityDto
    {
        public string CategoriaStatisticaPadreDescrizione { get; set; }
        public string TipoCategoriaStatisticaTypeDescrizione { get; set; }

        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? CategoriaStatisticaPadreId { get; set; }
        public TipoCategoriaStatisticaType TipoCategoriaStatisticaType { get; set; }
        /// <summary>
        /// Path exists only on this read shape and the save shape omits it, so a value set here is
        /// not sent back when the category is saved.
        /// </summary>
        public string Path { get; set; }
    }
}
