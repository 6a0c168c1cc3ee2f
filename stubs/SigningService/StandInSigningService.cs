/*
 * The operations SigningClient calls, doing the real work on SigningData; every other operation
 * of ISigningService throws NotSupportedException. One instance serves every call, so what a
 * client sends is kept for its next ImageSigning until CleanUp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;

namespace SigningServiceStandIn
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    class StandInSigningService : ISigningService
    {
        const uint ERROR_UNKNOWN_PROJECT_TYPE = 1;
        const uint ERROR_UNKNOWN_PROJECT = 2;
        const uint ERROR_NO_FIRMWARE = 3;

        readonly SigningData data;
        readonly RSACryptoServiceProvider signingKey = new RSACryptoServiceProvider(2048);

        string activeProjectGuid;
        string signFileType;
        string infoFileType;
        byte[] firmware;
        byte[] firmwareLayout;

        public StandInSigningService(SigningData data)
        {
            this.data = data;
        }

        /// <summary>
        /// Stands in for the service's sign-in check: every caller is taken as a configured user.
        /// </summary>
        public bool ValidateUser()
        {
            return true;
        }

        public SigningService.ProjectTypeModuleInfo GetProjectTypeModuleInfo(string projectType)
        {
            Dictionary<string, string[]> modules;
            if (projectType == null || !data.ProjectTypes.TryGetValue(projectType, out modules))
            {
                throw Fault(ERROR_UNKNOWN_PROJECT_TYPE, "Project type '" + projectType + "' is not configured.");
            }
            SigningService.ProjectTypeModuleInfo moduleInfo = new SigningService.ProjectTypeModuleInfo();
            moduleInfo.ModuleInfo = modules;
            return moduleInfo;
        }

        public string GetProjectName(string sProjGuid)
        {
            SigningService.ProjectKeyAssoc project = data.Projects.FirstOrDefault(p => string.Equals(p.sProjGUID, sProjGuid, StringComparison.OrdinalIgnoreCase));
            return project != null ? project.sProjName : string.Empty;
        }

        public SigningService.ProjectKeyAssoc GetProjectKeyAssoc(string sProjName)
        {
            SigningService.ProjectKeyAssoc project = data.Projects.FirstOrDefault(p => p.sProjName == sProjName);
            if (project == null)
            {
                throw Fault(ERROR_UNKNOWN_PROJECT, "Project '" + sProjName + "' is not configured.");
            }
            return project;
        }

        public void SetActiveProjectGuid(string sProjGuid)
        {
            activeProjectGuid = sProjGuid;
        }

        public void SetInputFileTypes(string sSignFileType, string sInfoFileType)
        {
            signFileType = sSignFileType;
            infoFileType = sInfoFileType;
        }

        public void ReceiveFirmware(Stream InStream)
        {
            firmware = ReadAll(InStream);
        }

        public void ReceiveFirmwareLayout(Stream InStream)
        {
            firmwareLayout = ReadAll(InStream);
        }

        /// <summary>
        /// Returns the received image followed by its RSA SHA-256 signature, and a report of what
        /// was asked for.
        /// </summary>
        public byte[] ImageSigning(out string reportContents, SigningService.SignParams signParams)
        {
            if (firmware == null)
            {
                throw Fault(ERROR_NO_FIRMWARE, "No firmware image was received for signing.");
            }
            byte[] signature = signingKey.SignData(firmware, "SHA256");

            StringBuilder report = new StringBuilder();
            report.AppendLine("Signing report");
            report.AppendLine("Project type        : " + signParams.sProjType);
            report.AppendLine("Active project GUID : " + activeProjectGuid);
            report.AppendLine("Signing options     : " + signParams.signOptions);
            report.AppendLine("SUK parameter       : " + signParams.sukParam);
            foreach (SigningService.ModuleConfig moduleConfig in signParams.targetModuleConfig ?? new SigningService.ModuleConfig[0])
            {
                report.AppendLine("Module;label        : " + moduleConfig.Module + ";" + moduleConfig.Label);
            }
            report.AppendLine("Input file types    : " + signFileType + " " + infoFileType);
            report.AppendLine("Image size          : " + firmware.Length);
            report.AppendLine("Layout size         : " + (firmwareLayout != null ? firmwareLayout.Length : 0));
            using (SHA256 sha256 = SHA256.Create())
            {
                report.AppendLine("Image SHA-256       : " + BitConverter.ToString(sha256.ComputeHash(firmware)).Replace("-", ""));
            }
            reportContents = report.ToString();

            return firmware.Concat(signature).ToArray();
        }

        public void CleanUp()
        {
            activeProjectGuid = null;
            signFileType = null;
            infoFileType = null;
            firmware = null;
            firmwareLayout = null;
        }

        static byte[] ReadAll(Stream stream)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        static FaultException<SigningService.SigningServiceFault> Fault(uint errorCode, string message)
        {
            SigningService.SigningServiceFault fault = new SigningService.SigningServiceFault();
            fault.ErrorCode = errorCode;
            fault.ErrorMsg = message;
            return new FaultException<SigningService.SigningServiceFault>(fault, message);
        }

        public void UpdateProjectKeyAssoc(SigningService.ProjectKeyAssoc newProjKeyAssoc) => throw new NotSupportedException();
        public void DeleteProject(string sProjName, bool bDeleteKeys) => throw new NotSupportedException();
        public string[] GetCertListByType(SigningService.CertTypes certTypes) => throw new NotSupportedException();
        public SigningService.CertTypes GetCertificateType(string sFriendlyName) => throw new NotSupportedException();
        public SigningService.CertInfo[] GetCertInfoListByType(SigningService.CertTypes certTypes) => throw new NotSupportedException();
        public void ImportHash(byte[] hash, string sFriendlyName) => throw new NotSupportedException();
        public void AddHSMKey(SigningService.HSMKeyInfo hsmKeyInfo) => throw new NotSupportedException();
        public SigningService.TokenInfo[] GetTokenInfoList() => throw new NotSupportedException();
        public void SetBIOSConfig(string sProjGUID, SigningService.Token[] tokenList) => throw new NotSupportedException();
        public void AddToken(SigningService.TokenInfo tokenInfoItem) => throw new NotSupportedException();
        public SigningService.Token[] GetAssocTokenList(string sProjGUID) => throw new NotSupportedException();
        public Dictionary<string, byte[]> GetProjectAuthVariables(out string reportContents, string projectName) => throw new NotSupportedException();
        public void AddExistingRSAPrivateKey(byte[] privateKey, string sFriendlyName) => throw new NotSupportedException();
        public void AddRsaPrivateKey(SigningService.RsaKeyInfo rsaKeyInfo) => throw new NotSupportedException();
        public void GenerateNewRSAKeyPair(string sCustName, string sKeyType, string sGuidName, string sKeyContainerName, string sComments) => throw new NotSupportedException();
        public void AddDomainInDB(string sDomainName) => throw new NotSupportedException();
        public string[] GetDomains() => throw new NotSupportedException();
        public void RemoveDomain(string sDomainName) => throw new NotSupportedException();
        public string[] GetProjects(string sCust) => throw new NotSupportedException();
        public SigningService.USER_INFO GetUserInfo() => throw new NotSupportedException();
        public void AddProjectType(SigningService.ProjTypeInfo projTypeInfo) => throw new NotSupportedException();
        public void UpdateProjectType(SigningService.ProjTypeInfo projectTypeInfo) => throw new NotSupportedException();
        public void DeleteProjectType(string projectType, bool deleteKey, bool deleteScript) => throw new NotSupportedException();
        public void SetProjectType(string sProjGuid, string sProjType) => throw new NotSupportedException();
        public string[] GetProjectTypes(SigningService.ProjectTypes projTypes) => throw new NotSupportedException();
        public SigningService.ProjTypeInfo[] GetCustomProjectTypeInfoList() => throw new NotSupportedException();
        public void CreateCertificate(string sFriendlyName, string sSubjectName) => throw new NotSupportedException();
        public void CreateX509Certificate(SigningService.X509CertInfo x509CertInfo) => throw new NotSupportedException();
        public void CreateCertificateInHSM(SigningService.X509CertInfo x509CertInfo, string pubkeyName) => throw new NotSupportedException();
        public void SetProjectKeyAssoc(SigningService.ProjectKeyAssoc projKeyAssoc) => throw new NotSupportedException();
        public byte[] ExportPublicKey(string sFriendlyName, string sFormat) => throw new NotSupportedException();
        public byte[] ExportSecuredKey(string sFriendlyName, string sFormat, string password) => throw new NotSupportedException();
        public void ImportPublicKey(byte[] sCertificateFile, string sFriendlyName, string sPassword) => throw new NotSupportedException();
        public string[] RetreiveCertFriendlyName() => throw new NotSupportedException();
        public void RemoveCertificate(string sFriendlyName) => throw new NotSupportedException();
    }
}
