/*
 * A header that belongs to one required Prodotto and owns a collection of DistintaBaseDettaglio
 * lines, each naming a component product, its quantities and a unit.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Login;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class DistintaBase : BaseAziendaAnagraficaEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        public DistintaBase()
        {
            // Starts as an empty HashSet, so details can be added without a null check.
            DistinteBasiDettagli = new HashSet<DistintaBaseDettaglio>();
        }

        public virtual Prodotto Prodotto { get; set; }
        public long ProdottoId { get; set; }

        #region PropriertÔøΩ non mappate

        /// <summary>
        /// Not persisted, so it stays null after loading until code sets it.
        /// </summary>
        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }

        #endregion

        #region Mapping
        public virtual ICollection<DistintaBaseDettaglio> DistinteBasiDettagli { get; set; }
        #endregion
    }
}
