/*
 * Adds IsCliente and IsComanda flags to the base lookup entity, plus an automatic-notification
 * flag and a notification text grouped under SMS.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;

using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Login;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class Origine : BaseAziendaAnagraficaEntity
    {
        public bool IsCliente { get; set; } 

        public bool IsComanda { get; set; }

        #region SMS

        public bool IsInvioNotificaAutomatica { get; set; }

        /// <summary>
        /// Unconstrained string; no length limit is set here.
        /// </summary>
        public string TestoNotificaSMS { get; set; }

        #endregion

    }
}
