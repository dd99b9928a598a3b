/*
 * One line of a DistintaBase, linked back to its header by a required long key. It names a
 * component Prodotto, a quantity, a secondary quantity and a required UnitaMisura.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class DistintaBaseDettaglio : BaseAziendaEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        public virtual DistintaBase DistintaBase { get; set; }
        public long DistintaBaseId { get; set; }

        public virtual Prodotto Prodotto { get; set; }
        public long ProdottoId { get; set; }

        public decimal Quantita { get; set; }

        /// <summary>
        /// Non-nullable, so it is 0 rather than empty when not set.
        /// </summary>
        public decimal QuantitaSecondaria { get; set; }

        public virtual UnitaMisura UnitaMisura { get; set; }
        public long UnitaMisuraId { get; set; }

        #region PropriertÔøΩ non mappate

        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }       

        #endregion
    }
}
