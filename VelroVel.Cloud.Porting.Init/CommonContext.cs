/*
 * Holds process-wide static state: five boolean flags, a bootstrap response and two key wrappers,
 * all readable and writable from any code. ResetProperties returns everything to its initial
 * defaults.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione.Bootstrap;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Init
{
    public static class CommonContext
    {
        public static bool IsUpdating { get; set; }
        public static bool IsBootstrapping { get; set; }
        public static bool IsExecutingScriptSuSynctool { get; set; }
        public static bool IsExecutingScriptDatabaseDueScripts { get; set; }
        public static bool IsWritingConfig { get; set; }
        /// <summary>
        /// Stays null until some caller assigns it, and is null again after a reset.
        /// </summary>
        public static BootstrapResponse BootstrapResponse { get; set; }
        public static DueKeyWrapper DueKeyWrapperThreadCtUp { get; set; }
        public static DueKeyWrapper DueKeyWrapperThreadCtUpDocumenti { get; set; }

        /// <summary>
        /// Sets every flag to false and all three references to null, so readers must handle null
        /// afterwards.
        /// </summary>
        public static void ResetProperties()
        {
            IsUpdating = false;
            IsBootstrapping = false;
            IsExecutingScriptSuSynctool = false;
            IsExecutingScriptDatabaseDueScripts = false;
            IsWritingConfig = false;
            BootstrapResponse = null;
            DueKeyWrapperThreadCtUp = null;
            DueKeyWrapperThreadCtUpDocumenti = null;
        }
    }
}
