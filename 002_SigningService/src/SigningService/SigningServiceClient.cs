#pragma warning disable 1591

namespace SigningService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="X509CertInfo", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    public partial class X509CertInfo : object, System.Runtime.Serialization.IExtensibleDataObject {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string friendlyNameField;

        private string subjectNameField;

        private string validityEndField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string friendlyName {
            get {
                return this.friendlyNameField;
            }
            set {
                this.friendlyNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string subjectName {
            get {
                return this.subjectNameField;
            }
            set {
                this.subjectNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string validityEnd {
            get {
                return this.validityEndField;
            }
            set {
                this.validityEndField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProjectKeyAssoc", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    public partial class ProjectKeyAssoc : object, System.Runtime.Serialization.IExtensibleDataObject {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string RevokedUpdateKeyField;

        private string sCommentsField;

        private string sKEKField;

        private string sPlatformKeyField;

        private string sProjGUIDField;

        private string sProjNameField;

        private string sProjTagField;

        private string sProjTypeField;

        private string sSecureUpdateKeyField;

        private string sSrcCtrlPathField;

        private string sdbField;

        private string sdbtField;

        private string sdbxField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RevokedUpdateKey {
            get {
                return this.RevokedUpdateKeyField;
            }
            set {
                this.RevokedUpdateKeyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sComments {
            get {
                return this.sCommentsField;
            }
            set {
                this.sCommentsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sKEK {
            get {
                return this.sKEKField;
            }
            set {
                this.sKEKField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sPlatformKey {
            get {
                return this.sPlatformKeyField;
            }
            set {
                this.sPlatformKeyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sProjGUID {
            get {
                return this.sProjGUIDField;
            }
            set {
                this.sProjGUIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sProjName {
            get {
                return this.sProjNameField;
            }
            set {
                this.sProjNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sProjTag {
            get {
                return this.sProjTagField;
            }
            set {
                this.sProjTagField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sProjType {
            get {
                return this.sProjTypeField;
            }
            set {
                this.sProjTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sSecureUpdateKey {
            get {
                return this.sSecureUpdateKeyField;
            }
            set {
                this.sSecureUpdateKeyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sSrcCtrlPath {
            get {
                return this.sSrcCtrlPathField;
            }
            set {
                this.sSrcCtrlPathField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sdb {
            get {
                return this.sdbField;
            }
            set {
                this.sdbField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sdbt {
            get {
                return this.sdbtField;
            }
            set {
                this.sdbtField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sdbx {
            get {
                return this.sdbxField;
            }
            set {
                this.sdbxField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    public partial class SigningServiceFault : object, System.Runtime.Serialization.IExtensibleDataObject {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private uint ErrorCodeField;

        private string ErrorMsgField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                this.ErrorCodeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMsg {
            get {
                return this.ErrorMsgField;
            }
            set {
                this.ErrorMsgField = value;
            }
        }
    }
}


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public partial class SigningServiceClient : System.ServiceModel.ClientBase<ISigningService>, ISigningService {
    
    public SigningServiceClient() {
    }
    
    public SigningServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public SigningServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public SigningServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public SigningServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public SigningService.ProjectKeyAssoc GetProjectKeyAssoc(string sProjName) {
        return base.Channel.GetProjectKeyAssoc(sProjName);
    }
    
    public void UpdateProjectKeyAssoc(SigningService.ProjectKeyAssoc newProjKeyAssoc) {
        base.Channel.UpdateProjectKeyAssoc(newProjKeyAssoc);
    }
    
    public void DeleteProject(string sProjName, bool bDeleteKeys) {
        base.Channel.DeleteProject(sProjName, bDeleteKeys);
    }
    
    public string GetProjectName(string sProjGuid) {
        return base.Channel.GetProjectName(sProjGuid);
    }
    
    public string[] GetCertListByType(SigningService.CertTypes certTypes) {
        return base.Channel.GetCertListByType(certTypes);
    }
    
    public SigningService.CertTypes GetCertificateType(string sFriendlyName) {
        return base.Channel.GetCertificateType(sFriendlyName);
    }
    
    public SigningService.CertInfo[] GetCertInfoListByType(SigningService.CertTypes certTypes) {
        return base.Channel.GetCertInfoListByType(certTypes);
    }
    
    public void ImportHash(byte[] hash, string sFriendlyName) {
        base.Channel.ImportHash(hash, sFriendlyName);
    }
    
    public void AddHSMKey(SigningService.HSMKeyInfo hsmKeyInfo) {
        base.Channel.AddHSMKey(hsmKeyInfo);
    }
    
    public SigningService.TokenInfo[] GetTokenInfoList() {
        return base.Channel.GetTokenInfoList();
    }
    
    public void SetBIOSConfig(string sProjGUID, SigningService.Token[] tokenList) {
        base.Channel.SetBIOSConfig(sProjGUID, tokenList);
    }
    
    public void AddToken(SigningService.TokenInfo tokenInfoItem) {
        base.Channel.AddToken(tokenInfoItem);
    }
    
    public SigningService.Token[] GetAssocTokenList(string sProjGUID) {
        return base.Channel.GetAssocTokenList(sProjGUID);
    }
    
    public void SetInputFileTypes(string sSignFileType, string sInfoFileType) {
        base.Channel.SetInputFileTypes(sSignFileType, sInfoFileType);
    }
    
    public void ReceiveFirmware(System.IO.Stream InStream) {
        base.Channel.ReceiveFirmware(InStream);
    }
    
    public void ReceiveFirmwareLayout(System.IO.Stream InStream) {
        base.Channel.ReceiveFirmwareLayout(InStream);
    }
    
    public byte[] ImageSigning(out string reportContents, SigningService.SignParams signParams) {
        return base.Channel.ImageSigning(out reportContents, signParams);
    }
    
    public System.Collections.Generic.Dictionary<string, byte[]> GetProjectAuthVariables(out string reportContents, string projectName) {
        return base.Channel.GetProjectAuthVariables(out reportContents, projectName);
    }
    
    public void AddExistingRSAPrivateKey(byte[] privateKey, string sFriendlyName) {
        base.Channel.AddExistingRSAPrivateKey(privateKey, sFriendlyName);
    }
    
    public void AddRsaPrivateKey(SigningService.RsaKeyInfo rsaKeyInfo) {
        base.Channel.AddRsaPrivateKey(rsaKeyInfo);
    }
    
    public void GenerateNewRSAKeyPair(string sCustName, string sKeyType, string sGuidName, string sKeyContainerName, string sComments) {
        base.Channel.GenerateNewRSAKeyPair(sCustName, sKeyType, sGuidName, sKeyContainerName, sComments);
    }
    
    public bool ValidateUser() {
        return base.Channel.ValidateUser();
    }
    
    public void CleanUp() {
        base.Channel.CleanUp();
    }
    
    public void AddDomainInDB(string sDomainName) {
        base.Channel.AddDomainInDB(sDomainName);
    }
    
    public string[] GetDomains() {
        return base.Channel.GetDomains();
    }
    
    public void RemoveDomain(string sDomainName) {
        base.Channel.RemoveDomain(sDomainName);
    }
    
    public string[] GetProjects(string sCust) {
        return base.Channel.GetProjects(sCust);
    }
    
    public SigningService.USER_INFO GetUserInfo() {
        return base.Channel.GetUserInfo();
    }
    
    public void AddProjectType(SigningService.ProjTypeInfo projTypeInfo) {
        base.Channel.AddProjectType(projTypeInfo);
    }
    
    public void UpdateProjectType(SigningService.ProjTypeInfo projectTypeInfo) {
        base.Channel.UpdateProjectType(projectTypeInfo);
    }
    
    public void DeleteProjectType(string projectType, bool deleteKey, bool deleteScript) {
        base.Channel.DeleteProjectType(projectType, deleteKey, deleteScript);
    }
    
    public void SetProjectType(string sProjGuid, string sProjType) {
        base.Channel.SetProjectType(sProjGuid, sProjType);
    }
    
    public string[] GetProjectTypes(SigningService.ProjectTypes projTypes) {
        return base.Channel.GetProjectTypes(projTypes);
    }
    
    public SigningService.ProjTypeInfo[] GetCustomProjectTypeInfoList() {
        return base.Channel.GetCustomProjectTypeInfoList();
    }
    
    public SigningService.ProjectTypeModuleInfo GetProjectTypeModuleInfo(string projectType) {
        return base.Channel.GetProjectTypeModuleInfo(projectType);
    }
    
    public void SetActiveProjectGuid(string sProjGuid) {
        base.Channel.SetActiveProjectGuid(sProjGuid);
    }
    
    public void CreateCertificate(string sFriendlyName, string sSubjectName) {
        base.Channel.CreateCertificate(sFriendlyName, sSubjectName);
    }
    
    public void CreateX509Certificate(SigningService.X509CertInfo x509CertInfo) {
        base.Channel.CreateX509Certificate(x509CertInfo);
    }
    
    public void CreateCertificateInHSM(SigningService.X509CertInfo x509CertInfo, string pubkeyName) {
        base.Channel.CreateCertificateInHSM(x509CertInfo, pubkeyName);
    }
    
    public void SetProjectKeyAssoc(SigningService.ProjectKeyAssoc projKeyAssoc) {
        base.Channel.SetProjectKeyAssoc(projKeyAssoc);
    }
    
    public byte[] ExportPublicKey(string sFriendlyName, string sFormat) {
        return base.Channel.ExportPublicKey(sFriendlyName, sFormat);
    }
    
    public byte[] ExportSecuredKey(string sFriendlyName, string sFormat, string password) {
        return base.Channel.ExportSecuredKey(sFriendlyName, sFormat, password);
    }
    
    public void ImportPublicKey(byte[] sCertificateFile, string sFriendlyName, string sPassword) {
        base.Channel.ImportPublicKey(sCertificateFile, sFriendlyName, sPassword);
    }
    
    public string[] RetreiveCertFriendlyName() {
        return base.Channel.RetreiveCertFriendlyName();
    }
    
    public void RemoveCertificate(string sFriendlyName) {
        base.Channel.RemoveCertificate(sFriendlyName);
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public partial class StdSigningServiceClient : System.ServiceModel.ClientBase<IStdSigningService>, IStdSigningService {
    
    public StdSigningServiceClient() {
    }
    
    public StdSigningServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public StdSigningServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public StdSigningServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public StdSigningServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public byte[] ReceiveFwAndSign(byte[] bindata, string projecttype, string keyName) {
        return base.Channel.ReceiveFwAndSign(bindata, projecttype, keyName);
    }
}
