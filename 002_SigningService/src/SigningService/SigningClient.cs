#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="ISigningService")]
public interface ISigningService
{
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetProjectKeyAssoc", ReplyAction="http://tempuri.org/ISigningService/GetProjectKeyAssocResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetProjectKeyAssocSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    SigningService.ProjectKeyAssoc GetProjectKeyAssoc(string sProjName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/UpdateProjectKeyAssoc", ReplyAction="http://tempuri.org/ISigningService/UpdateProjectKeyAssocResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/UpdateProjectKeyAssocSigningServiceFaultFault" +
        "", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void UpdateProjectKeyAssoc(SigningService.ProjectKeyAssoc newProjKeyAssoc);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/DeleteProject", ReplyAction="http://tempuri.org/ISigningService/DeleteProjectResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/DeleteProjectSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void DeleteProject(string sProjName, bool bDeleteKeys);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetProjectName", ReplyAction="http://tempuri.org/ISigningService/GetProjectNameResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetProjectNameSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    string GetProjectName(string sProjGuid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetCertListByType", ReplyAction="http://tempuri.org/ISigningService/GetCertListByTypeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetCertListByTypeSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    string[] GetCertListByType(SigningService.CertTypes certTypes);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetCertificateType", ReplyAction="http://tempuri.org/ISigningService/GetCertificateTypeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetCertificateTypeSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    SigningService.CertTypes GetCertificateType(string sFriendlyName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetCertInfoListByType", ReplyAction="http://tempuri.org/ISigningService/GetCertInfoListByTypeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetCertInfoListByTypeSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    SigningService.CertInfo[] GetCertInfoListByType(SigningService.CertTypes certTypes);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/ImportHash", ReplyAction="http://tempuri.org/ISigningService/ImportHashResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/ImportHashSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void ImportHash(byte[] hash, string sFriendlyName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/AddHSMKey", ReplyAction="http://tempuri.org/ISigningService/AddHSMKeyResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/AddHSMKeySigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void AddHSMKey(SigningService.HSMKeyInfo hsmKeyInfo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetTokenInfoList", ReplyAction="http://tempuri.org/ISigningService/GetTokenInfoListResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetTokenInfoListSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    SigningService.TokenInfo[] GetTokenInfoList();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/SetBIOSConfig", ReplyAction="http://tempuri.org/ISigningService/SetBIOSConfigResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/SetBIOSConfigSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void SetBIOSConfig(string sProjGUID, SigningService.Token[] tokenList);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/AddToken", ReplyAction="http://tempuri.org/ISigningService/AddTokenResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/AddTokenSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void AddToken(SigningService.TokenInfo tokenInfoItem);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetAssocTokenList", ReplyAction="http://tempuri.org/ISigningService/GetAssocTokenListResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetAssocTokenListSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    SigningService.Token[] GetAssocTokenList(string sProjGUID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/SetInputFileTypes", ReplyAction="http://tempuri.org/ISigningService/SetInputFileTypesResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/SetInputFileTypesSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void SetInputFileTypes(string sSignFileType, string sInfoFileType);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/ReceiveFirmware", ReplyAction="http://tempuri.org/ISigningService/ReceiveFirmwareResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/ReceiveFirmwareSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void ReceiveFirmware(System.IO.Stream InStream);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/ReceiveFirmwareLayout", ReplyAction="http://tempuri.org/ISigningService/ReceiveFirmwareLayoutResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/ReceiveFirmwareLayoutSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void ReceiveFirmwareLayout(System.IO.Stream InStream);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/ImageSigning", ReplyAction="http://tempuri.org/ISigningService/ImageSigningResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/ImageSigningSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    byte[] ImageSigning(out string reportContents, SigningService.SignParams signParams);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetProjectAuthVariables", ReplyAction="http://tempuri.org/ISigningService/GetProjectAuthVariablesResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetProjectAuthVariablesSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    System.Collections.Generic.Dictionary<string, byte[]> GetProjectAuthVariables(out string reportContents, string projectName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/AddExistingRSAPrivateKey", ReplyAction="http://tempuri.org/ISigningService/AddExistingRSAPrivateKeyResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/AddExistingRSAPrivateKeySigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void AddExistingRSAPrivateKey(byte[] privateKey, string sFriendlyName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/AddRsaPrivateKey", ReplyAction="http://tempuri.org/ISigningService/AddRsaPrivateKeyResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/AddRsaPrivateKeySigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void AddRsaPrivateKey(SigningService.RsaKeyInfo rsaKeyInfo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GenerateNewRSAKeyPair", ReplyAction="http://tempuri.org/ISigningService/GenerateNewRSAKeyPairResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GenerateNewRSAKeyPairSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void GenerateNewRSAKeyPair(string sCustName, string sKeyType, string sGuidName, string sKeyContainerName, string sComments);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/ValidateUser", ReplyAction="http://tempuri.org/ISigningService/ValidateUserResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/ValidateUserSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    bool ValidateUser();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/CleanUp", ReplyAction="http://tempuri.org/ISigningService/CleanUpResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/CleanUpSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void CleanUp();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/AddDomainInDB", ReplyAction="http://tempuri.org/ISigningService/AddDomainInDBResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/AddDomainInDBSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void AddDomainInDB(string sDomainName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetDomains", ReplyAction="http://tempuri.org/ISigningService/GetDomainsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetDomainsSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    string[] GetDomains();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/RemoveDomain", ReplyAction="http://tempuri.org/ISigningService/RemoveDomainResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/RemoveDomainSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void RemoveDomain(string sDomainName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetProjects", ReplyAction="http://tempuri.org/ISigningService/GetProjectsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetProjectsSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    string[] GetProjects(string sCust);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetUserInfo", ReplyAction="http://tempuri.org/ISigningService/GetUserInfoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetUserInfoSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    SigningService.USER_INFO GetUserInfo();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/AddProjectType", ReplyAction="http://tempuri.org/ISigningService/AddProjectTypeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/AddProjectTypeSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void AddProjectType(SigningService.ProjTypeInfo projTypeInfo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/UpdateProjectType", ReplyAction="http://tempuri.org/ISigningService/UpdateProjectTypeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/UpdateProjectTypeSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void UpdateProjectType(SigningService.ProjTypeInfo projectTypeInfo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/DeleteProjectType", ReplyAction="http://tempuri.org/ISigningService/DeleteProjectTypeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/DeleteProjectTypeSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void DeleteProjectType(string projectType, bool deleteKey, bool deleteScript);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/SetProjectType", ReplyAction="http://tempuri.org/ISigningService/SetProjectTypeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/SetProjectTypeSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void SetProjectType(string sProjGuid, string sProjType);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetProjectTypes", ReplyAction="http://tempuri.org/ISigningService/GetProjectTypesResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetProjectTypesSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    string[] GetProjectTypes(SigningService.ProjectTypes projTypes);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetCustomProjectTypeInfoList", ReplyAction="http://tempuri.org/ISigningService/GetCustomProjectTypeInfoListResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetCustomProjectTypeInfoListSigningServiceFaultFault" +
        "", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    SigningService.ProjTypeInfo[] GetCustomProjectTypeInfoList();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/GetProjectTypeModuleInfo", ReplyAction="http://tempuri.org/ISigningService/GetProjectTypeModuleInfoResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/GetProjectTypeModuleInfoSigningServiceFaultFault" +
        "", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    SigningService.ProjectTypeModuleInfo GetProjectTypeModuleInfo(string projectType);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/SetActiveProjectGuid", ReplyAction="http://tempuri.org/ISigningService/SetActiveProjectGuidResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/SetActiveProjectGuidSigningServiceFaultFault" +
        "", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void SetActiveProjectGuid(string sProjGuid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/CreateCertificate", ReplyAction="http://tempuri.org/ISigningService/CreateCertificateResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/CreateCertificateSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void CreateCertificate(string sFriendlyName, string sSubjectName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/CreateX509Certificate", ReplyAction="http://tempuri.org/ISigningService/CreateX509CertificateResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/CreateX509CertificateSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void CreateX509Certificate(SigningService.X509CertInfo x509CertInfo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/CreateCertificateInHSM", ReplyAction="http://tempuri.org/ISigningService/CreateCertificateInHSMResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/CreateCertificateInHSMSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void CreateCertificateInHSM(SigningService.X509CertInfo x509CertInfo, string pubkeyName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/SetProjectKeyAssoc", ReplyAction="http://tempuri.org/ISigningService/SetProjectKeyAssocResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/SetProjectKeyAssocSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void SetProjectKeyAssoc(SigningService.ProjectKeyAssoc projKeyAssoc);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/ExportPublicKey", ReplyAction="http://tempuri.org/ISigningService/ExportPublicKeyResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/ExportPublicKeySigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    byte[] ExportPublicKey(string sFriendlyName, string sFormat);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/ExportSecuredKey", ReplyAction="http://tempuri.org/ISigningService/ExportSecuredKeyResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/ExportSecuredKeySigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    byte[] ExportSecuredKey(string sFriendlyName, string sFormat, string password);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/ImportPublicKey", ReplyAction="http://tempuri.org/ISigningService/ImportPublicKeyResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/ImportPublicKeySigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void ImportPublicKey(byte[] sCertificateFile, string sFriendlyName, string sPassword);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/RetreiveCertFriendlyName", ReplyAction="http://tempuri.org/ISigningService/RetreiveCertFriendlyNameResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/RetreiveCertFriendlyNameSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    string[] RetreiveCertFriendlyName();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISigningService/RemoveCertificate", ReplyAction="http://tempuri.org/ISigningService/RemoveCertificateResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/ISigningService/RemoveCertificateSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    void RemoveCertificate(string sFriendlyName);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IStdSigningService", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
public interface IStdSigningService
{
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IStdSigningService/ReceiveFwAndSign", ReplyAction="http://tempuri.org/IStdSigningService/ReceiveFwAndSignResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(SigningService.SigningServiceFault), Action="http://tempuri.org/IStdSigningService/ReceiveFwAndSignSigningServiceFaultFault", Name="SigningServiceFault", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    byte[] ReceiveFwAndSign(byte[] bindata, string projecttype, string keyName);
}

namespace SigningService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CertTypes", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    [System.FlagsAttribute()]
    public enum CertTypes : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cer = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pfx = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sha256 = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSAKey = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HSM = 32,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProjectTypes", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    [System.FlagsAttribute()]
    public enum ProjectTypes : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Aptio = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonAptio = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SigningOptions", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    [System.FlagsAttribute()]
    public enum SigningOptions : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SecureFlash = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SecureBoot = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SukParam", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    public enum SukParam : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RevokeRootKey = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserRoles", Namespace="http://schemas.datacontract.org/2004/07/SigningService")]
    public enum UserRoles : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SigningAdmin = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProjectManager = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SigningUser = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unauthorized = 4,
    }
}

namespace common {
    
    [System.FlagsAttribute()]
    internal enum CREDUI_FLAGS : int {
        INCORRECT_PASSWORD = 1,
        DO_NOT_PERSIST = 2,
        REQUEST_ADMINISTRATOR = 4,
        EXCLUDE_CERTIFICATES = 8,
        REQUIRE_CERTIFICATE = 16,
        SHOW_SAVE_CHECK_BOX = 64,
        ALWAYS_SHOW_UI = 128,
        REQUIRE_SMARTCARD = 256,
        PASSWORD_ONLY_OK = 512,
        VALIDATE_USERNAME = 1024,
        COMPLETE_USERNAME = 2048,
        PERSIST = 4096,
        SERVER_CREDENTIAL = 16384,
        EXPECT_CONFIRMATION = 131072,
        GENERIC_CREDENTIALS = 262144,
        USERNAME_TARGET_CREDENTIALS = 524288,
        KEEP_USERNAME = 1048576,
    }
    
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    internal struct CREDUI_INFO {
        
        public int cbSize;
        
        public System.IntPtr hwndParent;
        
        public string pszMessageText;
        
        public string pszCaptionText;
        
        public System.IntPtr hbmBanner;
    }
    
    public enum CredUIReturnCodes : int {
        NO_ERROR = 0,
        ERROR_CANCELLED = 1223,
        ERROR_NO_SUCH_LOGON_SESSION = 1312,
        ERROR_NOT_FOUND = 1168,
        ERROR_INVALID_ACCOUNT_NAME = 1315,
        ERROR_INSUFFICIENT_BUFFER = 122,
        ERROR_INVALID_PARAMETER = 87,
        ERROR_INVALID_FLAGS = 1004,
        ERROR_BAD_ARGUMENTS = 160,
    }
    
    internal enum LogonProvider : uint {
        Default = 0,
        WinNT35 = 1,
        WinNT40 = 2,
        WinNT50 = 3,
    }
    
    internal enum LogonSessionType : uint {
        Interactive = 2,
        Network = 3,
        Batch = 4,
        Service = 5,
        NetworkCleartext = 8,
        NewCredentials = 9,
    }
}
#pragma warning restore 1591
