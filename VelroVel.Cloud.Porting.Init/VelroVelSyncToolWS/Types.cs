namespace VelroVel.Cloud.Porting.Init.VelroVelSyncToolWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetMostRecentErrorsForClient_Result))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetNextSyncToolPendingCommandsByUserId_Result))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syncservice.example/")]
    public abstract class ComplexObject : StructuralObject {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syncservice.example/")]
    public class GetMostRecentErrorsForClient_Result : ComplexObject {
        
        private int idField;
        
        private System.DateTime createdOnField;
        
        private System.Guid createdByField;
        
        private System.DateTime updatedOnField;
        
        private System.Guid updatedByField;
        
        private int directionField;
        
        private string contextNameField;
        
        private string contextDescriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime CreatedOn {
            get {
                return this.createdOnField;
            }
            set {
                this.createdOnField = value;
                this.RaisePropertyChanged("CreatedOn");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.Guid CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
                this.RaisePropertyChanged("CreatedBy");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime UpdatedOn {
            get {
                return this.updatedOnField;
            }
            set {
                this.updatedOnField = value;
                this.RaisePropertyChanged("UpdatedOn");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.Guid UpdatedBy {
            get {
                return this.updatedByField;
            }
            set {
                this.updatedByField = value;
                this.RaisePropertyChanged("UpdatedBy");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
                this.RaisePropertyChanged("Direction");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ContextName {
            get {
                return this.contextNameField;
            }
            set {
                this.contextNameField = value;
                this.RaisePropertyChanged("ContextName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ContextDescription {
            get {
                return this.contextDescriptionField;
            }
            set {
                this.contextDescriptionField = value;
                this.RaisePropertyChanged("ContextDescription");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syncservice.example/")]
    public class GetNextSyncToolPendingCommandsByUserId_Result : ComplexObject {
        
        private int idField;
        
        private System.DateTime createdOnField;
        
        private System.Guid createdByField;
        
        private System.DateTime updatedOnField;
        
        private System.Guid updatedByField;
        
        private string contentField;
        
        private string createdByUsernameField;
        
        private string updatedByUsernameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime CreatedOn {
            get {
                return this.createdOnField;
            }
            set {
                this.createdOnField = value;
                this.RaisePropertyChanged("CreatedOn");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.Guid CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
                this.RaisePropertyChanged("CreatedBy");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime UpdatedOn {
            get {
                return this.updatedOnField;
            }
            set {
                this.updatedOnField = value;
                this.RaisePropertyChanged("UpdatedOn");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.Guid UpdatedBy {
            get {
                return this.updatedByField;
            }
            set {
                this.updatedByField = value;
                this.RaisePropertyChanged("UpdatedBy");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
                this.RaisePropertyChanged("Content");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CreatedByUsername {
            get {
                return this.createdByUsernameField;
            }
            set {
                this.createdByUsernameField = value;
                this.RaisePropertyChanged("CreatedByUsername");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string UpdatedByUsername {
            get {
                return this.updatedByUsernameField;
            }
            set {
                this.updatedByUsernameField = value;
                this.RaisePropertyChanged("UpdatedByUsername");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Due_GetEnqueuedSyncToolCommandsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Due_EnqueueSyncToolCommandsResponse))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syncservice.example/")]
    public class Due_WebServiceResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string codeField;
        
        private string descriptionField;
        
        private string infoField;
        
        private int servicePercentualLoadField;
        
        private System.DateTime serviceNextGrantedAvailabilityField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("Code");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
                this.RaisePropertyChanged("Info");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int ServicePercentualLoad {
            get {
                return this.servicePercentualLoadField;
            }
            set {
                this.servicePercentualLoadField = value;
                this.RaisePropertyChanged("ServicePercentualLoad");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime ServiceNextGrantedAvailability {
            get {
                return this.serviceNextGrantedAvailabilityField;
            }
            set {
                this.serviceNextGrantedAvailabilityField = value;
                this.RaisePropertyChanged("ServiceNextGrantedAvailability");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Due_SyncToolWSSoapClient : System.ServiceModel.ClientBase<Due_SyncToolWSSoap>, Due_SyncToolWSSoap {
        
        public Due_SyncToolWSSoapClient() {
        }
        
        public Due_SyncToolWSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Due_SyncToolWSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Due_SyncToolWSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public Due_SyncToolWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string[] GetClientsUsernamesList() {
            return base.Channel.GetClientsUsernamesList();
        }
        
        public System.Threading.Tasks.Task<string[]> GetClientsUsernamesListAsync() {
            return base.Channel.GetClientsUsernamesListAsync();
        }
        
        public string[] GetAllUsernamesList() {
            return base.Channel.GetAllUsernamesList();
        }
        
        public System.Threading.Tasks.Task<string[]> GetAllUsernamesListAsync() {
            return base.Channel.GetAllUsernamesListAsync();
        }
        
        public string[] GetClientsEmailsList() {
            return base.Channel.GetClientsEmailsList();
        }
        
        public System.Threading.Tasks.Task<string[]> GetClientsEmailsListAsync() {
            return base.Channel.GetClientsEmailsListAsync();
        }
        
        public bool IsReplicatingCommandsOnMasterDatabase() {
            return base.Channel.IsReplicatingCommandsOnMasterDatabase();
        }
        
        public System.Threading.Tasks.Task<bool> IsReplicatingCommandsOnMasterDatabaseAsync() {
            return base.Channel.IsReplicatingCommandsOnMasterDatabaseAsync();
        }
        
        public Due_VersionsComparision GetDatabaseCompatibility(string clientDatabaseVersion) {
            return base.Channel.GetDatabaseCompatibility(clientDatabaseVersion);
        }
        
        public System.Threading.Tasks.Task<Due_VersionsComparision> GetDatabaseCompatibilityAsync(string clientDatabaseVersion) {
            return base.Channel.GetDatabaseCompatibilityAsync(clientDatabaseVersion);
        }
        
        public Due_EnqueueSyncToolCommandsResponse EnqueueSyncToolCommands(System.Xml.XmlElement data) {
            return base.Channel.EnqueueSyncToolCommands(data);
        }
        
        public System.Threading.Tasks.Task<Due_EnqueueSyncToolCommandsResponse> EnqueueSyncToolCommandsAsync(System.Xml.XmlElement data) {
            return base.Channel.EnqueueSyncToolCommandsAsync(data);
        }
        
        public bool SendClientStatus(System.Xml.XmlElement data) {
            return base.Channel.SendClientStatus(data);
        }
        
        public System.Threading.Tasks.Task<bool> SendClientStatusAsync(System.Xml.XmlElement data) {
            return base.Channel.SendClientStatusAsync(data);
        }
        
        public string GetClientStatus() {
            return base.Channel.GetClientStatus();
        }
        
        public System.Threading.Tasks.Task<string> GetClientStatusAsync() {
            return base.Channel.GetClientStatusAsync();
        }
        
        public Due_GetEnqueuedSyncToolCommandsResponse GetEnqueuedSyncToolCommands() {
            return base.Channel.GetEnqueuedSyncToolCommands();
        }
        
        public System.Threading.Tasks.Task<Due_GetEnqueuedSyncToolCommandsResponse> GetEnqueuedSyncToolCommandsAsync() {
            return base.Channel.GetEnqueuedSyncToolCommandsAsync();
        }
        
        public void MarkCommandsAsDownloaded(int packageID) {
            base.Channel.MarkCommandsAsDownloaded(packageID);
        }
        
        public System.Threading.Tasks.Task MarkCommandsAsDownloadedAsync(int packageID) {
            return base.Channel.MarkCommandsAsDownloadedAsync(packageID);
        }
        
        public void RemoveClient(string username) {
            base.Channel.RemoveClient(username);
        }
        
        public System.Threading.Tasks.Task RemoveClientAsync(string username) {
            return base.Channel.RemoveClientAsync(username);
        }
        
        public Due_SyncToolNewClientDescriptor GetNewClientDescriptor(string username) {
            return base.Channel.GetNewClientDescriptor(username);
        }
        
        public System.Threading.Tasks.Task<Due_SyncToolNewClientDescriptor> GetNewClientDescriptorAsync(string username) {
            return base.Channel.GetNewClientDescriptorAsync(username);
        }
        
        public Due_SyncToolNewClientDescriptor CreateNewClient(Due_SyncToolNewClientGenerationContextInfo info) {
            return base.Channel.CreateNewClient(info);
        }
        
        public System.Threading.Tasks.Task<Due_SyncToolNewClientDescriptor> CreateNewClientAsync(Due_SyncToolNewClientGenerationContextInfo info) {
            return base.Channel.CreateNewClientAsync(info);
        }
        
        public SyncToolHooksExclusionsSchema[] GetExclusionSchemas() {
            return base.Channel.GetExclusionSchemas();
        }
        
        public System.Threading.Tasks.Task<SyncToolHooksExclusionsSchema[]> GetExclusionSchemasAsync() {
            return base.Channel.GetExclusionSchemasAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpgradeServerResponse Due_SyncToolWSSoap.UpgradeServer(UpgradeServerRequest request) {
            return base.Channel.UpgradeServer(request);
        }
        
        public Due_UpgradeServerResponse UpgradeServer(byte[] data, string clientVersion, string dataKind) {
            UpgradeServerRequest inValue = new UpgradeServerRequest();
            inValue.data = data;
            inValue.clientVersion = clientVersion;
            inValue.dataKind = dataKind;
            UpgradeServerResponse retVal = ((Due_SyncToolWSSoap)(this)).UpgradeServer(inValue);
            return retVal.UpgradeServerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpgradeServerResponse> Due_SyncToolWSSoap.UpgradeServerAsync(UpgradeServerRequest request) {
            return base.Channel.UpgradeServerAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpgradeServerResponse> UpgradeServerAsync(byte[] data, string clientVersion, string dataKind) {
            UpgradeServerRequest inValue = new UpgradeServerRequest();
            inValue.data = data;
            inValue.clientVersion = clientVersion;
            inValue.dataKind = dataKind;
            return ((Due_SyncToolWSSoap)(this)).UpgradeServerAsync(inValue);
        }
        
        public SyncToolClient[] GetClientsStateList() {
            return base.Channel.GetClientsStateList();
        }
        
        public System.Threading.Tasks.Task<SyncToolClient[]> GetClientsStateListAsync() {
            return base.Channel.GetClientsStateListAsync();
        }
        
        public NJC_SyncToolClientStats[] GetClientsStatsList() {
            return base.Channel.GetClientsStatsList();
        }
        
        public System.Threading.Tasks.Task<NJC_SyncToolClientStats[]> GetClientsStatsListAsync() {
            return base.Channel.GetClientsStatsListAsync();
        }
        
        public int GetClientPendingPacketCount() {
            return base.Channel.GetClientPendingPacketCount();
        }
        
        public System.Threading.Tasks.Task<int> GetClientPendingPacketCountAsync() {
            return base.Channel.GetClientPendingPacketCountAsync();
        }
        
        public GetMostRecentErrorsForClient_Result[] GetClientLastErrors(System.Guid clientUserId, int count) {
            return base.Channel.GetClientLastErrors(clientUserId, count);
        }
        
        public System.Threading.Tasks.Task<GetMostRecentErrorsForClient_Result[]> GetClientLastErrorsAsync(System.Guid clientUserId, int count) {
            return base.Channel.GetClientLastErrorsAsync(clientUserId, count);
        }
        
        public bool IsEnqueueServiceEnabled() {
            return base.Channel.IsEnqueueServiceEnabled();
        }
        
        public System.Threading.Tasks.Task<bool> IsEnqueueServiceEnabledAsync() {
            return base.Channel.IsEnqueueServiceEnabledAsync();
        }
        
        public bool IsUpgradingServer() {
            return base.Channel.IsUpgradingServer();
        }
        
        public System.Threading.Tasks.Task<bool> IsUpgradingServerAsync() {
            return base.Channel.IsUpgradingServerAsync();
        }
        
        public bool IsCreatingNewClient() {
            return base.Channel.IsCreatingNewClient();
        }
        
        public System.Threading.Tasks.Task<bool> IsCreatingNewClientAsync() {
            return base.Channel.IsCreatingNewClientAsync();
        }
        
        public bool CheckServiceStatus() {
            return base.Channel.CheckServiceStatus();
        }
        
        public System.Threading.Tasks.Task<bool> CheckServiceStatusAsync() {
            return base.Channel.CheckServiceStatusAsync();
        }
        
        public bool Login(string username, string password) {
            return base.Channel.Login(username, password);
        }
        
        public System.Threading.Tasks.Task<bool> LoginAsync(string username, string password) {
            return base.Channel.LoginAsync(username, password);
        }
        
        public void LogOut() {
            base.Channel.LogOut();
        }
        
        public System.Threading.Tasks.Task LogOutAsync() {
            return base.Channel.LogOutAsync();
        }
        
        public bool IsAuthenticated() {
            return base.Channel.IsAuthenticated();
        }
        
        public System.Threading.Tasks.Task<bool> IsAuthenticatedAsync() {
            return base.Channel.IsAuthenticatedAsync();
        }
        
        public int GetServicePercentualLoad() {
            return base.Channel.GetServicePercentualLoad();
        }
        
        public System.Threading.Tasks.Task<int> GetServicePercentualLoadAsync() {
            return base.Channel.GetServicePercentualLoadAsync();
        }
        
        public System.DateTime GetServiceNextGrantedAvailability() {
            return base.Channel.GetServiceNextGrantedAvailability();
        }
        
        public System.Threading.Tasks.Task<System.DateTime> GetServiceNextGrantedAvailabilityAsync() {
            return base.Channel.GetServiceNextGrantedAvailabilityAsync();
        }
    }
}
