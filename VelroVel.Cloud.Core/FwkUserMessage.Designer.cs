namespace VelroVel.Cloud.Core {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class FwkUserMessage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FwkUserMessage() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VelroVel.Cloud.Core.FwkUserMessage", typeof(FwkUserMessage).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string BollettarioNonPresente {
            get {
                return ResourceManager.GetString("BollettarioNonPresente", resourceCulture);
            }
        }
        
        public static string ChangeTrackingForcedMode {
            get {
                return ResourceManager.GetString("ChangeTrackingForcedMode", resourceCulture);
            }
        }
        
        public static string CodiceNotFound {
            get {
                return ResourceManager.GetString("CodiceNotFound", resourceCulture);
            }
        }
        
        public static string CtModificationAlreadyInProcess {
            get {
                return ResourceManager.GetString("CtModificationAlreadyInProcess", resourceCulture);
            }
        }
        
        public static string DirectoryNotFound {
            get {
                return ResourceManager.GetString("DirectoryNotFound", resourceCulture);
            }
        }
        
        public static string ErroreGenerico {
            get {
                return ResourceManager.GetString("ErroreGenerico", resourceCulture);
            }
        }
        
        public static string FormatoNotFound {
            get {
                return ResourceManager.GetString("FormatoNotFound", resourceCulture);
            }
        }
        
        public static string IdRecordDuplicatoNonPresente {
            get {
                return ResourceManager.GetString("IdRecordDuplicatoNonPresente", resourceCulture);
            }
        }
        
        public static string NotFoundPropertyVelrovelCloudPortingConfigJson {
            get {
                return ResourceManager.GetString("NotFoundPropertyVelrovelCloudPortingConfigJson", resourceCulture);
            }
        }
        
        public static string NotFoundTestataDue {
            get {
                return ResourceManager.GetString("NotFoundTestataDue", resourceCulture);
            }
        }
        
        public static string PortingCodiceNotFound {
            get {
                return ResourceManager.GetString("PortingCodiceNotFound", resourceCulture);
            }
        }
        
        public static string PortingEntityImportError {
            get {
                return ResourceManager.GetString("PortingEntityImportError", resourceCulture);
            }
        }
        
        public static string PortingModificaScartata {
            get {
                return ResourceManager.GetString("PortingModificaScartata", resourceCulture);
            }
        }
        
        public static string PortingRecordNotFound {
            get {
                return ResourceManager.GetString("PortingRecordNotFound", resourceCulture);
            }
        }
        
        public static string PorzioniNotFound {
            get {
                return ResourceManager.GetString("PorzioniNotFound", resourceCulture);
            }
        }
        
        public static string ServerTroppoCaricoChangeTracking {
            get {
                return ResourceManager.GetString("ServerTroppoCaricoChangeTracking", resourceCulture);
            }
        }
        
        public static string SyncToolAutenticationFailed {
            get {
                return ResourceManager.GetString("SyncToolAutenticationFailed", resourceCulture);
            }
        }
        
        public static string SyncToolConfigurationNotFound {
            get {
                return ResourceManager.GetString("SyncToolConfigurationNotFound", resourceCulture);
            }
        }
        
        public static string SyncToolEndpointNotFound {
            get {
                return ResourceManager.GetString("SyncToolEndpointNotFound", resourceCulture);
            }
        }
        
        public static string SyncToolEndpointNotSet {
            get {
                return ResourceManager.GetString("SyncToolEndpointNotSet", resourceCulture);
            }
        }
        
        public static string SyncToolLoginFailed {
            get {
                return ResourceManager.GetString("SyncToolLoginFailed", resourceCulture);
            }
        }
        
        public static string SyncToolScriptNotFound {
            get {
                return ResourceManager.GetString("SyncToolScriptNotFound", resourceCulture);
            }
        }
        
        public static string SyncToolToManyScript {
            get {
                return ResourceManager.GetString("SyncToolToManyScript", resourceCulture);
            }
        }
        
        public static string SyncToolUpgradeServerFailed {
            get {
                return ResourceManager.GetString("SyncToolUpgradeServerFailed", resourceCulture);
            }
        }
        
        public static string ValidazioneStringaDTO {
            get {
                return ResourceManager.GetString("ValidazioneStringaDTO", resourceCulture);
            }
        }
    }
}
