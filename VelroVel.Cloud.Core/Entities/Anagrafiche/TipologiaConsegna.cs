/*
 * Adds a list colour, a default flag, a promotions opt-out, an order-entry mode and two flags for
 * immediate printing and signalling to the base lookup entity.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;

using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Login;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class TipologiaConsegna : BaseAziendaAnagraficaEntity
    {
        public string ColoreLista { get; set; }

        /// <summary>
        /// A plain bool; nothing here limits it to a single row.
        /// </summary>
        public bool IsPredefinito { get; set; }

        public bool IsNonApplicarePromozioni { get; set; }

        public ModalitaInserimentoOrdineType ModalitaInserimentoOrdineType { get; set; }

        public bool IsStampaSubitoComanda { get; set; }

        public bool IsSegnalaNonAperte { get; set; }
    }
}
