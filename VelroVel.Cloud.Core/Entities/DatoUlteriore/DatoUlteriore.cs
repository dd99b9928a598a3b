/*
 * Defines one extra-data field. It belongs to a DatoUlterioreGruppo through a required key and
 * carries an integer Ordine, a value kind from DatoUlterioreType and a grid-visibility flag.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.DatoUlteriore
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class DatoUlteriore:BaseAziendaAnagraficaEntity
    {
        #region NavigationProperty

        public virtual DatoUlterioreGruppo DatoUlterioreGruppo { get; set; }
        public long  DatoUlterioreGruppoId { get; set; }

        #endregion

        #region Properties

        public int Ordine { get; set; }
        public FwkEnumeratori.DatoUlterioreType  DatoUlterioreType { get; set; }
        public bool IsVisualizzaInGriglia { get; set; }

        #endregion 
    }
}
