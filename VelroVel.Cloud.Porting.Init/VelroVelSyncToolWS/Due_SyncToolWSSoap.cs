namespace VelroVel.Cloud.Porting.Init.VelroVelSyncToolWS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://synctool.example/", ConfigurationName="VelroVelSyncToolWS.Due_SyncToolWSSoap")]
    public interface Due_SyncToolWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientsUsernamesList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetClientsUsernamesList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientsUsernamesList", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetClientsUsernamesListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetAllUsernamesList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetAllUsernamesList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetAllUsernamesList", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetAllUsernamesListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientsEmailsList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] GetClientsEmailsList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientsEmailsList", ReplyAction="*")]
        System.Threading.Tasks.Task<string[]> GetClientsEmailsListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/IsReplicatingCommandsOnMasterDatabase", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool IsReplicatingCommandsOnMasterDatabase();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/IsReplicatingCommandsOnMasterDatabase", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> IsReplicatingCommandsOnMasterDatabaseAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetDatabaseCompatibility", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        Due_VersionsComparision GetDatabaseCompatibility(string clientDatabaseVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetDatabaseCompatibility", ReplyAction="*")]
        System.Threading.Tasks.Task<Due_VersionsComparision> GetDatabaseCompatibilityAsync(string clientDatabaseVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/EnqueueSyncToolCommands", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        Due_EnqueueSyncToolCommandsResponse EnqueueSyncToolCommands(System.Xml.XmlElement data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/EnqueueSyncToolCommands", ReplyAction="*")]
        System.Threading.Tasks.Task<Due_EnqueueSyncToolCommandsResponse> EnqueueSyncToolCommandsAsync(System.Xml.XmlElement data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/SendClientStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        bool SendClientStatus(System.Xml.XmlElement data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/SendClientStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SendClientStatusAsync(System.Xml.XmlElement data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        string GetClientStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetClientStatusAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetEnqueuedSyncToolCommands", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        Due_GetEnqueuedSyncToolCommandsResponse GetEnqueuedSyncToolCommands();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetEnqueuedSyncToolCommands", ReplyAction="*")]
        System.Threading.Tasks.Task<Due_GetEnqueuedSyncToolCommandsResponse> GetEnqueuedSyncToolCommandsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/MarkCommandsAsDownloaded", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        void MarkCommandsAsDownloaded(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/MarkCommandsAsDownloaded", ReplyAction="*")]
        System.Threading.Tasks.Task MarkCommandsAsDownloadedAsync(int packageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/RemoveClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        void RemoveClient(string username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/RemoveClient", ReplyAction="*")]
        System.Threading.Tasks.Task RemoveClientAsync(string username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetNewClientDescriptor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        Due_SyncToolNewClientDescriptor GetNewClientDescriptor(string username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetNewClientDescriptor", ReplyAction="*")]
        System.Threading.Tasks.Task<Due_SyncToolNewClientDescriptor> GetNewClientDescriptorAsync(string username);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/CreateNewClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        Due_SyncToolNewClientDescriptor CreateNewClient(Due_SyncToolNewClientGenerationContextInfo info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/CreateNewClient", ReplyAction="*")]
        System.Threading.Tasks.Task<Due_SyncToolNewClientDescriptor> CreateNewClientAsync(Due_SyncToolNewClientGenerationContextInfo info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetExclusionSchemas", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        SyncToolHooksExclusionsSchema[] GetExclusionSchemas();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetExclusionSchemas", ReplyAction="*")]
        System.Threading.Tasks.Task<SyncToolHooksExclusionsSchema[]> GetExclusionSchemasAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/UpgradeServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        UpgradeServerResponse UpgradeServer(UpgradeServerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/UpgradeServer", ReplyAction="*")]
        System.Threading.Tasks.Task<UpgradeServerResponse> UpgradeServerAsync(UpgradeServerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientsStateList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        SyncToolClient[] GetClientsStateList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientsStateList", ReplyAction="*")]
        System.Threading.Tasks.Task<SyncToolClient[]> GetClientsStateListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientsStatsList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        NJC_SyncToolClientStats[] GetClientsStatsList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientsStatsList", ReplyAction="*")]
        System.Threading.Tasks.Task<NJC_SyncToolClientStats[]> GetClientsStatsListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientPendingPacketCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        int GetClientPendingPacketCount();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientPendingPacketCount", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetClientPendingPacketCountAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientLastErrors", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        GetMostRecentErrorsForClient_Result[] GetClientLastErrors(System.Guid clientUserId, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetClientLastErrors", ReplyAction="*")]
        System.Threading.Tasks.Task<GetMostRecentErrorsForClient_Result[]> GetClientLastErrorsAsync(System.Guid clientUserId, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/IsEnqueueServiceEnabled", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        bool IsEnqueueServiceEnabled();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/IsEnqueueServiceEnabled", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> IsEnqueueServiceEnabledAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/IsUpgradingServer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        bool IsUpgradingServer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/IsUpgradingServer", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> IsUpgradingServerAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/IsCreatingNewClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        bool IsCreatingNewClient();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/IsCreatingNewClient", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> IsCreatingNewClientAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/CheckServiceStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        bool CheckServiceStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/CheckServiceStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CheckServiceStatusAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/Login", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        bool Login(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/Login", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> LoginAsync(string username, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/LogOut", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        void LogOut();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/LogOut", ReplyAction="*")]
        System.Threading.Tasks.Task LogOutAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/IsAuthenticated", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        bool IsAuthenticated();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/IsAuthenticated", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> IsAuthenticatedAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetServicePercentualLoad", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        int GetServicePercentualLoad();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetServicePercentualLoad", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetServicePercentualLoadAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetServiceNextGrantedAvailability", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.EventArgs))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Windows.Threading.DispatcherObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Due_WebServiceResponse))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Entity.Core.EntityKeyMember[]))]
        System.DateTime GetServiceNextGrantedAvailability();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://synctool.example/GetServiceNextGrantedAvailability", ReplyAction="*")]
        System.Threading.Tasks.Task<System.DateTime> GetServiceNextGrantedAvailabilityAsync();
    }
}
