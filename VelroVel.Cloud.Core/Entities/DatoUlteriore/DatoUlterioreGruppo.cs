/*
 * Group of extra-data fields tied to one Entita through a required key, with an integer Ordine;
 * DatoUlteriore rows point to it.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.DatoUlteriore
{
    /// <summary>
    /// TIPO CLASSE = THIN
    /// </summary>
    public class DatoUlterioreGruppo:BaseAziendaAnagraficaEntity
    {
        #region NavigationProperty

        public virtual Entita Entita { get; set; }
        public long  EntitaId { get; set; }

        #endregion

        #region Properties

        public int Ordine { get; set; }

        #endregion 
    }
}
