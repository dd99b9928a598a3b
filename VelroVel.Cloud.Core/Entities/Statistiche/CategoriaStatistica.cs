/*
 * Statistics category that can nest under a parent through the nullable
 * CategoriaStatisticaPadreId; a null parent makes it a top-level category.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Statistiche
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class CategoriaStatistica : BaseAziendaAnagraficaEntity, IBasePathEntity
    {
        #region NavigationProperty

        public virtual CategoriaStatistica CategoriaStatisticaPadre { get; set; }
        public Int64? CategoriaStatisticaPadreId { get; set; }

        #endregion NavigationProperty

        #region Properties

        public FwkEnumeratori.TipoCategoriaStatisticaType TipoCategoriaStatisticaType { get; set; }

        #endregion Properties

        /// <summary>
        /// NotMapped keeps Path out of the database mapping, so it is empty after loading until
        /// code fills it.
        /// </summary>
        [NotMapped]
        public String Path { get; set; }

        /// <summary>
        /// The new keyword hides any inherited Clone; MemberwiseClone makes a shallow copy, so the
        /// copy shares the same parent object and Path string.
        /// </summary>
        public new object Clone()
        {
            return MemberwiseClone();
        }
    }
}
