/*
 * Reads command-line switches into the fields of one Program instance and checks that they fit
 * together. It then either asks the signing service which modules and labels a project type
 * supports, or uploads an image and an optional layout and saves the signed result. Main fills the
 * fields. PerformSigning opens the shared client through ConnectToServer, resolves the project
 * type, builds SignParams through LoadSignParams and GetCurrentModuleConfig, and then makes the
 * service calls in a fixed order: SetActiveProjectGuid, SetInputFileTypes, ReceiveFirmware,
 * ReceiveFirmwareLayout, ImageSigning and CleanUp. The signed image and a report are written next
 * to the output path. The input streams and the client are closed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Text;
using SigningClient.Properties;

namespace SigningClient
{
    /// <summary>
    /// Holds every parsed option as instance state, so the order of calls matters: Main sets the
    /// fields, and PerformSigning and its helpers only read them, except for the client and module
    /// info, which are set during signing.
    /// </summary>
    internal class Program
    {
        /// <summary>
        /// Upper bound on argument tokens, counting both switches and their values. For example,
        /// "/t X /i a.bin /l b.txt /mc m;l /o out.bin /n sfb" is 12 tokens, which leaves room for
        /// /v and "/c /p GUID".
        /// </summary>
        private const int MAX_ARGS = 16;
        private const int MIN_ARGS = 1;
        private const int MAX_BUFFER_SIZE = 65536;
        /// <summary>
        /// IsCmdSwitch treats only 2- or 3-character tokens that begin with '/' as switches, such
        /// as "/i" or "/mn". A longer value that starts with '/' is therefore still accepted as a
        /// value.
        /// </summary>
        private const int MIN_SWITCH_LEN = 2;
        private const int MAX_SWITCH_LEN = 3;

        /// <summary>
        /// Path given with /i. Its existence is checked while parsing, and it is opened for reading
        /// only in PerformSigning.
        /// </summary>
        private string sFirmwareImage;
        /// <summary>
        /// Optional path given with /l. When it is null or empty, no layout stream is opened or
        /// sent.
        /// </summary>
        private string sROMLayout;
        private string sOutputFile;
        private string sProjIdentifier;
        private bool secMemModuleLoaded;
        /// <summary>
        /// Filled from the service before module configs are validated or listed.
        /// ValidModuleAndLabel and the Print methods enumerate its ModuleInfo, so it must be set
        /// before they run.
        /// </summary>
        private SigningService.ProjectTypeModuleInfo projectTypeModuleInfo;
        /// <summary>
        /// Set by /mn or /ml. It is also used to reject a second query switch, and it switches
        /// Main's checks from the signing path to the query path.
        /// </summary>
        private bool queryModuleInfo;
        /// <summary>
        /// The /mc value split on '|'. Each element is expected as "module;label" and is parsed by
        /// GetCurrentModuleConfig.
        /// </summary>
        private string[] specModulesAndLabels;
        /// <summary>
        /// Created and opened in ConnectToServer, then reused for every service call in
        /// PerformSigning until it is closed or aborted.
        /// </summary>
        private SigningServiceClient client;
        private string projectType = string.Empty;
        /// <summary>
        /// Cleared by /c. When false, a /p project GUID is required and passed to
        /// SetActiveProjectGuid; when true, any GUID is discarded.
        /// </summary>
        private bool bStandardMode = true;
        /// <summary>
        /// Raw /n value. An empty string selects the default of SecureFlash plus SecureBoot in
        /// LoadSignParams.
        /// </summary>
        private string signingOption = string.Empty;
        /// <summary>
        /// Cleared only for "sq", which prints options and returns before an image is written, so
        /// no /o is needed.
        /// </summary>
        private bool outputFileNeeded = true;
        private string credPromptWarningMessage = Resources.STR_LGN_CRED_PROMPT_DEFAULT_WARNING;
        /// <summary>
        /// Holds "mn" or "ml" (the switch without its slash), which LoadConfiguredBIOSModules uses
        /// to choose what to print.
        /// </summary>
        private string modulesAndLabels = string.Empty;
        /// <summary>
        /// Optional value after /ml. When it stays empty, labels for every module are listed.
        /// </summary>
        private string moduleName = string.Empty;

        private string Copyright = "\nCopyright (C)2014 Example Systems, Inc. All rights reserved.";

        private string Usage =
            "\nUsage: \n Signing: \n  SigningClient.exe [/v] /t <project type> /i <unsigned image> \n" +
            "  /mc <module config> /l <additional info> /o <output file> /n <signing Option>\n\n" +
            " Query module info: \n  SigningClient.exe [/v] /t <project type> /mn\n" +
            "  SigningClient.exe [/v] /t <project type> /ml <module name>\n\n" +
            "Options: \n  /v                           - Displays version information.\n" +
            "  /i <unsigned image>          - Path for the file to be signed. If standard,\n" +
            "                                 specify ROM image path.\n" +
            "  /l <additional info>         - Path for the file having additional info. If\n" +
            "                                 standard, specify ROM layout path.\n" +
            "  /t <project type>            - Project type. Required for non-Aptio firmware \n" +
            "                                 signing\n" +
            "  /mn                          - Displays the supported modules for specified\n" +
            "                                 project type\n" +
            "  /ml <module name>            - Displays the supported labels for the\n" +
            "                                 specified module. If module is not specified,\n" +
            "                                 then lists the supported labels for all \n" +
            "                                 modules\n" +
            "  /mc <module config>          - Provide module configuration for target BIOS\n" +
            "                                 Ex: [<module1>;<label1>|<module2>;<label2>|\n" +
            "                                 ...|<moduleN>;<labelN>]\n" +
            "  /n <signing option>          - Provide signing option. Type SigningClient /n\n" +
            "                                 to see more information\n" +
            "  /o <output signed image>     - Path for the signed output image.\n" +
            "  /?                           - Displays usage information.";

        public Program()
        {
        }

        /// <summary>
        /// Parses the switches in a single left-to-right pass. Switches that take a value consume
        /// the next token by pre-incrementing index, so values are never seen as switches. Any
        /// error prints usage and returns before a connection is made.
        /// </summary>
        private static void Main(string[] args)
        {
            Program program = new Program();
            Console.WriteLine(program.Copyright);

            // With no arguments at all, only the usage text is shown.
            if (MIN_ARGS > args.Length)
            {
                Console.WriteLine(program.Usage);
                return;
            }
            if (MAX_ARGS < args.Length)
            {
                Console.WriteLine("\nInvalid arguments!");
                Console.WriteLine(program.Usage);
                return;
            }

            for (int index = 0; index < args.Length; index++)
            {
                // Tokens that do not start with '/' are skipped. Values are consumed by their
                // switch, so only stray positional tokens reach this point.
                if (args[index][0].ToString() != "/")
                {
                    continue;
                }

                // The comparison is case-sensitive. Single letters list both cases, but "mn", "ml"
                // and "mc" match only in lowercase, so "/MN" falls through to the default error.
                string cmdSwitch = args[index].Substring(1);
                switch (cmdSwitch)
                {
                    case "c":
                    case "C":
                        program.bStandardMode = false;
                        break;

                    case "i":
                    case "I":
                        // When the value is missing or the next token is itself a switch, the
                        // switch is ignored silently. The required-field checks after the loop
                        // then report what is missing.
                        if (index >= args.Length - 1 || IsCmdSwitch(args[index + 1]))
                        {
                            break;
                        }
                        program.sFirmwareImage = args[++index];
                        // Existence is checked at parse time, so a missing file stops the run
                        // before any connection.
                        if (!File.Exists(program.sFirmwareImage))
                        {
                            Console.WriteLine("\nSpecified unsigned image file does not exist. Please provide correct file name.");
                            Console.WriteLine(program.Usage);
                            return;
                        }
                        break;

                    case "l":
                    case "L":
                        if (index >= args.Length - 1 || IsCmdSwitch(args[index + 1]))
                        {
                            break;
                        }
                        program.sROMLayout = args[++index];
                        if (!File.Exists(program.sROMLayout))
                        {
                            Console.WriteLine("\nSpecified rom layout file does not exist. Please provide correct file name.");
                            Console.WriteLine(program.Usage);
                            return;
                        }
                        break;

                    case "n":
                    case "N":
                        // The usual form consumes the next token as the option name. Only "sq"
                        // changes another setting here; any other name is validated later in
                        // LoadSignParams.
                        if (index < args.Length - 1 && !IsCmdSwitch(args[index + 1]))
                        {
                            program.signingOption = args[++index];
                            if (string.Compare(program.signingOption, "sq", true) == 0)
                            {
                                program.outputFileNeeded = false;
                            }
                            break;
                        }
                        // Handles "/n /r". The next token is a switch whose second character is
                        // 'r', so it is consumed and mapped to "sfbr".
                        if (index < args.Length - 1 && (args[index + 1][1] == 'r' || args[index + 1][1] == 'R'))
                        {
                            index++;
                            program.signingOption = "sfbr";
                            break;
                        }
                        // A bare "/n" as the only argument prints the option help. Only lowercase
                        // 'n' matches here.
                        if (args.Length == 1 && args[index][1] == 'n')
                        {
                            program.PrintSigningOptionUsage();
                            return;
                        }
                        break;

                    case "o":
                    case "O":
                        if (index >= args.Length - 1 || IsCmdSwitch(args[index + 1]))
                        {
                            break;
                        }
                        program.sOutputFile = args[++index];
                        if (program.sOutputFile == "")
                        {
                            Console.WriteLine("\nSpecify output location.");
                            Console.WriteLine(program.Usage);
                            return;
                        }
                        break;

                    case "p":
                    case "P":
                        if (index >= args.Length - 1 || IsCmdSwitch(args[index + 1]))
                        {
                            break;
                        }
                        // Project GUID for non-standard mode. An empty value is rejected here,
                        // before the format check.
                        program.sProjIdentifier = args[++index];
                        if (string.IsNullOrEmpty(program.sProjIdentifier))
                        {
                            Console.WriteLine("\nSpecify valid project identifier for Signing.");
                            Console.WriteLine(program.Usage);
                            return;
                        }
                        try
                        {
                            // The Guid constructor throws FormatException for text that is not a
                            // GUID. The instance is discarded, and only the validation matters.
                            new Guid(program.sProjIdentifier);
                        }
                        catch (FormatException ex)
                        {
                            program.sProjIdentifier = null;
                            Console.WriteLine("\n" + ex.Message);
                            Console.WriteLine(program.Usage);
                            return;
                        }
                        break;

                    case "t":
                    case "T":
                        if (index >= args.Length - 1 || IsCmdSwitch(args[index + 1]))
                        {
                            break;
                        }
                        program.projectType = args[++index];
                        break;

                    case "mn":
                        // /mn and /ml are exclusive. Whichever comes second finds queryModuleInfo
                        // already set and stops.
                        if (program.queryModuleInfo)
                        {
                            Console.WriteLine("\nPlease provide either '/mn' or '/ml' option");
                            Console.WriteLine(program.Usage);
                            return;
                        }
                        program.modulesAndLabels = args[index].Substring(1);
                        program.queryModuleInfo = true;
                        break;

                    case "ml":
                        if (program.queryModuleInfo)
                        {
                            Console.WriteLine("\nPlease provide either '/mn' or '/ml' option");
                            Console.WriteLine(program.Usage);
                            return;
                        }
                        program.modulesAndLabels = args[index].Substring(1);
                        // The module name is optional. It is taken only if the next token is not a
                        // switch.
                        if (index < args.Length - 1 && !IsCmdSwitch(args[index + 1]))
                        {
                            program.moduleName = args[++index];
                        }
                        program.queryModuleInfo = true;
                        break;

                    case "mc":
                        if (index >= args.Length - 1 || IsCmdSwitch(args[index + 1]))
                        {
                            break;
                        }
                        // Keeps the raw pieces. An empty or malformed piece is handled later by
                        // GetCurrentModuleConfig.
                        program.specModulesAndLabels = args[++index].Split(new char[] { '|' });
                        break;

                    case "v":
                    case "V":
                        // Prints the version but keeps parsing, so /v can be combined with a
                        // signing or query run.
                        program.DisplayVersionInfo();
                        break;

                    case "?":
                        Console.WriteLine(program.Usage);
                        return;

                    // Any unrecognised switch aborts the whole run, not only that switch.
                    default:
                        Console.WriteLine("\nCheck the arguments!");
                        Console.WriteLine(program.Usage);
                        return;
                }
            }

            // Mode checks: non-standard mode requires a GUID, and standard mode drops any GUID it
            // was given, with a warning.
            if (!program.bStandardMode)
            {
                if (string.IsNullOrEmpty(program.sProjIdentifier))
                {
                    Console.WriteLine("\nPlease specify the project GUID.");
                    Console.WriteLine(program.Usage);
                    return;
                }
            }
            else if (!string.IsNullOrEmpty(program.sProjIdentifier))
            {
                program.sProjIdentifier = null;
                Console.WriteLine("\nWarning: Provided project GUID will not be used in standard mode!");
            }

            // Signing needs an input image, and an output path unless the option is "sq". A module
            // query needs only a project type.
            if (!program.queryModuleInfo)
            {
                if (string.IsNullOrEmpty(program.sFirmwareImage))
                {
                    Console.WriteLine("\nPlease specify the input file for signing.");
                    Console.WriteLine(program.Usage);
                    return;
                }
                if (string.IsNullOrEmpty(program.sOutputFile) && program.outputFileNeeded)
                {
                    Console.WriteLine("\nPlease specify the output file.");
                    Console.WriteLine(program.Usage);
                    return;
                }
            }
            else if (string.IsNullOrEmpty(program.projectType))
            {
                Console.WriteLine("\nPlease specify the project type.");
                Console.WriteLine(program.Usage);
                return;
            }

            // PerformSigning handles both the query and the signing path, branching on
            // queryModuleInfo.
            program.PerformSigning();
        }

        private void PrintSigningOptionUsage()
        {
            // Keep this text in step with the cases in LoadSignParams and the "/n /r" handling in
            // Main.
            string usage = "Signing Option Usage : \n" +
                "  /n sf     - Perform secure flash sign only.\n" +
                "  /n sb     - Inject secure boot key.\n" +
                "  /n sfb    - Inject secure boot key and perform secure flash sign.\n" +
                "  /n sfr    - Perform secure flash sign with revocation key.\n" +
                "  /n sfbr   - Inject secure boot key and perform secure flash sign with \n" +
                "              revocation key.\n" +
                "  /n sq     - Show configured signing options.\n" +
                "  /n /r     - Same as 'sfbr' options.";
            Console.Write("\n" + usage);
        }

        /// <summary>
        /// Chooses the embedded native library that matches the process bitness. It extracts and
        /// loads it into a temp folder named from the executable's file name and product version
        /// joined by "_". Any exception during lookup or loading returns false instead of
        /// propagating.
        /// </summary>
        private static bool LoadSecureMemoryModule()
        {
            bool loaded = true;
            string libraryName = "SecureZeroMemory.dll";
            string resourceName = string.Empty;
            if (Environment.Is64BitProcess)
            {
                resourceName = "SigningClient.SecMem64.dll";
            }
            else
            {
                resourceName = "SigningClient.SecMem32.dll";
            }
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
                string fileName = Path.GetFileNameWithoutExtension(versionInfo.FileName);
                string productVersion = versionInfo.ProductVersion;
                string extractPath = Path.Combine(Path.GetTempPath(), fileName + "_" + productVersion);
                loaded = common.LibraryHandler.LoadUnmanagedLibraryFromResource(assembly, resourceName, libraryName, extractPath);
            }
            catch (Exception)
            {
                loaded = false;
            }
            return loaded;
        }

        /// <summary>
        /// FileNotFoundException is swallowed, so a missing version resource never stops argument
        /// parsing.
        /// </summary>
        private void DisplayVersionInfo()
        {
            try
            {
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                string version = "\nSigningClient v" + (versionInfo != null ? versionInfo.ProductVersion : string.Empty);
                Console.WriteLine(version);
            }
            catch (FileNotFoundException)
            {
            }
        }

        /// <summary>
        /// Examples: "/o" and "/mc" return true, "/out.bin" (8 characters) and "C:\x" return false,
        /// and null or empty returns false.
        /// </summary>
        private static bool IsCmdSwitch(string sCmdArg)
        {
            if (string.IsNullOrEmpty(sCmdArg))
            {
                return false;
            }
            if (sCmdArg.Length < MIN_SWITCH_LEN || sCmdArg.Length > MAX_SWITCH_LEN)
            {
                return false;
            }
            return sCmdArg[0] == '/';
        }

        /// <summary>
        /// Returns true only when the client opens and ValidateUser succeeds. A false argument
        /// returns false at once without touching the network. Every failure is reported on the
        /// console instead of thrown, so the caller only checks the result.
        /// </summary>
        public bool ConnectToServer(bool currentUser)
        {
            bool connected = false;
            string userDomain = string.Empty;

            if (!currentUser)
            {
                return false;
            }

            string userName = common.UserAuthentication.GetCurrentUserName();
            int separatorIndex = userName.IndexOf('\\');
            if (-1 != separatorIndex)
            {
                userDomain = userName.Remove(separatorIndex);
                if (IsLocalUser(userDomain))
                {
                    userDomain = common.UserAuthentication.GetServerName(null);
                }
            }
            else
            {
                userDomain = common.UserAuthentication.GetServerName(null);
            }

            try
            {
                // "wsHttpEndpoint" selects a client endpoint configuration by name, so binding and
                // address come from the application configuration.
                client = new SigningServiceClient("wsHttpEndpoint");
                client.Open();
                bool validUser = client.ValidateUser();
                if (!validUser)
                {
                    Console.WriteLine(Resources.STR_LGN_USER_DOMAIN_NOT_CONFIG);
                }
                else
                {
                    connected = true;
                }
            }
            catch (EndpointNotFoundException)
            {
                Console.Write("\nServer not found. Please check your network connection and make sure the signing service is running.");
            }
            catch (FaultException<SigningService.SigningServiceFault> ex)
            {
                string message = "\nError: " + ex.Detail.ErrorCode + ": " + ex.Detail.ErrorMsg;
                Console.Write(message);
            }
            catch (SecurityNegotiationException)
            {
                string message = Resources.STR_LGN_USER_AUTH_FAILED;
                if (IsLocalUser(userDomain))
                {
                    message = message + " " + Resources.STR_LGN_AUTH_FAILED_LOCAL_USER_HELP;
                }
                Console.Write("\n" + message);
            }
            catch (CommunicationException ex)
            {
                string message = "\nCommunicationException: " + ex.Message;
                Console.Write(message);
            }
            catch (TimeoutException ex)
            {
                string message = "\nTimeOutException: " + ex.Message;
                Console.Write(message);
            }
            catch (Exception ex)
            {
                string message = "\nError: " + ex.Message;
                Console.Write(message);
            }
            return connected;
        }

        /// <summary>
        /// Repeats the prompt until the answer is "Y" or "N", compared case-insensitively. "N"
        /// returns false, "Y" returns true, and any other input asks again.
        /// </summary>
        private bool ConfirmPromptForCredentials(string message)
        {
            bool prompt = true;
            do
            {
                Console.Write("\n\n" + message);
                string answer = Console.ReadLine();
                if (string.Compare(answer, "N", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return false;
                }
                if (string.Compare(answer, "Y", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    prompt = false;
                }
            } while (prompt);
            return true;
        }

        /// <summary>
        /// A domain counts as local when it equals the machine name or the server name, ignoring
        /// case.
        /// </summary>
        private bool IsLocalUser(string userDomain)
        {
            return string.Compare(userDomain, Environment.MachineName, true) == 0 ||
                   string.Compare(userDomain, common.UserAuthentication.GetServerName(null), true) == 0;
        }

        /// <summary>
        /// Drives one run over the shared client. The inner try turns service and firmware errors
        /// into console messages. The outer finally closes any input streams that were opened and
        /// the client, also after an early return. A query returns right after printing, without
        /// opening files.
        /// </summary>
        private void PerformSigning()
        {
            FileStream imageStream = null;
            FileStream layoutStream = null;
            try
            {
                try
                {
                    bool connected = ConnectToServer(true);
                    if (connected)
                    {
                        Console.Write("\nAuthenticated successfully");
                        if (queryModuleInfo)
                        {
                            projectTypeModuleInfo = client.GetProjectTypeModuleInfo(projectType);
                            LoadConfiguredBIOSModules();
                            // Reset after the query so that the flag no longer reflects a pending
                            // query.
                            queryModuleInfo = false;
                            return;
                        }

                        imageStream = new FileStream(sFirmwareImage, FileMode.Open, FileAccess.Read);
                        if (!string.IsNullOrEmpty(sROMLayout))
                        {
                            layoutStream = new FileStream(sROMLayout, FileMode.Open, FileAccess.Read);
                        }

                        SigningService.SignParams signParams = new SigningService.SignParams();
                        signParams.sProjType = projectType;
                        string projectName = string.Empty;
                        SigningService.ProjectKeyAssoc projKeyAssoc = null;

                        // When no /t is given, or "sq" asks for the configured keys, the project is
                        // found from the image itself: the firmware GUID read from the file is
                        // mapped to a project name, then to its key association. A run stops if no
                        // keys at all are configured.
                        if (string.IsNullOrEmpty(projectType) || !outputFileNeeded)
                        {
                            Firmware firmware = new Firmware(sFirmwareImage, -1);
                            projectName = client.GetProjectName(firmware.GetFWGuid());
                            if (string.IsNullOrEmpty(projectName))
                            {
                                Console.Write("\n" + Resources.STR_COMMON_PROJ_NOT_FOUND);
                                return;
                            }
                            projKeyAssoc = client.GetProjectKeyAssoc(projectName);
                            if (!IsSigningOptionsAvail(projKeyAssoc))
                            {
                                Console.Write("\n" + Resources.STR_SR_NO_SIGN_OPTIONS);
                                return;
                            }
                        }

                        // When projectType is empty, the branch above has already set projKeyAssoc
                        // or returned, so reading sProjType here cannot see a null.
                        string projType = !string.IsNullOrEmpty(projectType) ? projectType : projKeyAssoc.sProjType;
                        // Must run before LoadSignParams, because GetCurrentModuleConfig validates
                        // each /mc entry against this module info.
                        projectTypeModuleInfo = client.GetProjectTypeModuleInfo(projType);

                        bool paramsLoaded = LoadSignParams(ref signParams);
                        if (!paramsLoaded)
                        {
                            return;
                        }

                        // Option checks against configured keys run only when the project came
                        // from the image, because only then is projKeyAssoc fetched.
                        if (!string.IsNullOrEmpty(signingOption) && projKeyAssoc != null)
                        {
                            // "sq" prints which keys are configured and returns before anything is
                            // uploaded.
                            if (signingOption.Equals("sq", StringComparison.OrdinalIgnoreCase))
                            {
                                PrintConfiguredSigningOptions(projKeyAssoc);
                                return;
                            }
                            bool validParams = ValidateSigningParameters(signParams, projKeyAssoc);
                            if (!validParams)
                            {
                                return;
                            }
                        }

                        if (!bStandardMode)
                        {
                            client.SetActiveProjectGuid(sProjIdentifier);
                        }
                        else
                        {
                            client.SetActiveProjectGuid(null);
                        }

                        // With no layout, Path.GetExtension(null) yields null, so the service
                        // receives a null second type.
                        client.SetInputFileTypes(Path.GetExtension(sFirmwareImage), Path.GetExtension(sROMLayout));
                        // The image is sent before the optional layout, and both are sent before
                        // ImageSigning, which signs what the service has received.
                        client.ReceiveFirmware(imageStream);
                        Console.Write("\nInput file sent successfully");
                        if (layoutStream != null)
                        {
                            client.ReceiveFirmwareLayout(layoutStream);
                            Console.Write("\nAdditional information sent successfully");
                        }

                        string report = string.Empty;
                        // The service returns the signed bytes and fills the report text through
                        // the out parameter.
                        byte[] signedImage = client.ImageSigning(out report, signParams);
                        Console.Write("\nImage signed successfully");
                        ReceiveSignedImage(signedImage);
                        // CleanUp is called after the image is saved locally. The report is
                        // written last, so a report failure cannot lose the image.
                        client.CleanUp();
                        GenerateSigningReport(report);
                    }
                }
                catch (FaultException<SigningService.SigningServiceFault> ex)
                {
                    string message = "\nError: " + ex.Detail.ErrorCode + ": " + ex.Detail.ErrorMsg;
                    Console.Write(message);
                }
                catch (FaultException ex)
                {
                    string message = "\nFaultException: " + ex.Message;
                    Console.Write(message);
                }
                catch (CommunicationException ex)
                {
                    string message = "\nCommunicationException: " + ex.Message;
                    Console.Write(message);
                }
                catch (TimeoutException ex)
                {
                    string message = "\nTimeOutException: " + ex.Message;
                    Console.Write(message);
                }
                catch (InvalidFirmwareException ex)
                {
                    Console.Write("\n" + ex.Message);
                }
            }
            finally
            {
                if (imageStream != null)
                {
                    imageStream.Close();
                    imageStream = null;
                }
                if (layoutStream != null)
                {
                    layoutStream.Close();
                    layoutStream = null;
                }

                // An Opened client is closed politely. A Faulted one can only be aborted, because
                // Close on a faulted channel throws.
                if (client != null)
                {
                    switch (client.State)
                    {
                        case CommunicationState.Opened:
                            client.Close();
                            break;
                        case CommunicationState.Faulted:
                            client.Abort();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the /n name, ignoring case, onto service flags. For example, "sfr" gives
        /// SecureFlash with RevokeRootKey, and "" gives SecureFlash plus SecureBoot. "sq" leaves
        /// the flags unset but still builds the module config. It returns false for an unknown name
        /// or an invalid module entry, after printing why.
        /// </summary>
        public bool LoadSignParams(ref SigningService.SignParams signParams)
        {
            switch (signingOption.ToLower())
            {
                case "sf":
                    signParams.signOptions = SigningService.SigningOptions.SecureFlash;
                    break;
                case "sb":
                    signParams.signOptions = SigningService.SigningOptions.SecureBoot;
                    break;
                case "sfb":
                    signParams.signOptions = SigningService.SigningOptions.SecureFlash | SigningService.SigningOptions.SecureBoot;
                    break;
                case "sfr":
                    signParams.signOptions = SigningService.SigningOptions.SecureFlash;
                    signParams.sukParam = SigningService.SukParam.RevokeRootKey;
                    break;
                case "sfbr":
                    signParams.sukParam = SigningService.SukParam.RevokeRootKey;
                    signParams.signOptions = SigningService.SigningOptions.SecureFlash | SigningService.SigningOptions.SecureBoot;
                    break;
                case "":
                    signParams.signOptions = SigningService.SigningOptions.SecureFlash | SigningService.SigningOptions.SecureBoot;
                    break;
                case "sq":
                    break;
                default:
                    Console.Write("\n" + Resources.STR_SR_INVALID_SIGNING_OP);
                    return false;
            }

            // A null config means ValidModuleAndLabel has already printed the reason. An empty
            // array, when /mc is absent, is valid.
            signParams.targetModuleConfig = GetCurrentModuleConfig();
            if (signParams.targetModuleConfig == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True when at least one of the update key or the platform key is set, since either can
        /// support some option.
        /// </summary>
        public bool IsSigningOptionsAvail(SigningService.ProjectKeyAssoc projKeyAssoc)
        {
            if (string.IsNullOrEmpty(projKeyAssoc.sSecureUpdateKey) && string.IsNullOrEmpty(projKeyAssoc.sPlatformKey))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each requested capability needs its own configured key. "sfbr", for example, needs the
        /// secure update key, the platform key and the revoked update key, and the first one
        /// missing stops the run with its message.
        /// </summary>
        public bool ValidateSigningParameters(SigningService.SignParams signParams, SigningService.ProjectKeyAssoc projKeyAssoc)
        {
            if ((signParams.signOptions & SigningService.SigningOptions.SecureFlash) == SigningService.SigningOptions.SecureFlash &&
                string.IsNullOrEmpty(projKeyAssoc.sSecureUpdateKey))
            {
                Console.Write("\n" + Resources.STR_SR_SUK_NOT_CONFIG);
                return false;
            }
            if ((signParams.signOptions & SigningService.SigningOptions.SecureBoot) == SigningService.SigningOptions.SecureBoot &&
                string.IsNullOrEmpty(projKeyAssoc.sPlatformKey))
            {
                Console.Write("\n" + Resources.STR_SR_PK_NOT_CONFIG);
                return false;
            }
            if (SigningService.SukParam.RevokeRootKey == signParams.sukParam && string.IsNullOrEmpty(projKeyAssoc.RevokedUpdateKey))
            {
                Console.Write("\n" + Resources.STR_SR_RUK_NOT_CONFIG);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reports only whether each key is configured, never its value.
        /// </summary>
        public void PrintConfiguredSigningOptions(SigningService.ProjectKeyAssoc projKeyAssoc)
        {
            Console.Write("\n" + Resources.STR_SR_CONFIG_SIGN_OPTIONS);
            Console.Write("\n   Project Type                : " + projKeyAssoc.sProjType);
            Console.Write("\n   Project GUID                : " + projKeyAssoc.sProjGUID);
            if (!string.IsNullOrEmpty(projKeyAssoc.sSecureUpdateKey))
            {
                Console.Write("\n   Secure Flash Key            : Configured");
            }
            else
            {
                Console.Write("\n   Secure Flash Key            : Not configured");
            }
            if (!string.IsNullOrEmpty(projKeyAssoc.RevokedUpdateKey))
            {
                Console.Write("\n   Secure Flash Revocation Key : Configured");
            }
            else
            {
                Console.Write("\n   Secure Flash Revocation Key : Not configured");
            }
            if (!string.IsNullOrEmpty(projKeyAssoc.sPlatformKey))
            {
                Console.Write("\n   Secure Boot Key             : Configured");
            }
            else
            {
                Console.Write("\n   Secure Boot Key             : Not configured");
            }
        }

        /// <summary>
        /// Any other value prints nothing. Main sets "mn" or "ml" whenever the query path is taken.
        /// </summary>
        public void LoadConfiguredBIOSModules()
        {
            switch (modulesAndLabels)
            {
                case "mn":
                    PrintSupportedModules();
                    break;
                case "ml":
                    PrintSupportedLabels(moduleName);
                    break;
            }
        }

        public void PrintSupportedModules()
        {
            string header = string.Format("\n" + Resources.STR_SR_MODULES_FOR_SPEC_PROJ_TYPE, projectType);
            Console.Write(header);
            foreach (KeyValuePair<string, string[]> module in projectTypeModuleInfo.ModuleInfo)
            {
                Console.Write("\n    " + module.Key);
            }
        }

        /// <summary>
        /// With a name, prints only the labels of the first module that matches, ignoring case, or
        /// a not-present message. Without a name, prints every module followed by its labels.
        /// </summary>
        public void PrintSupportedLabels(string specifiedModuleName)
        {
            if (!string.IsNullOrEmpty(specifiedModuleName))
            {
                foreach (KeyValuePair<string, string[]> module in projectTypeModuleInfo.ModuleInfo)
                {
                    if (string.Compare(specifiedModuleName, module.Key, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        string header = string.Format("\n" + Resources.STR_SR_LABELS_FOR_SPEC_MODULE, module.Key);
                        Console.Write(header);
                        foreach (string label in module.Value)
                        {
                            Console.Write("\n    " + label);
                        }
                        return;
                    }
                }
                Console.Write("\n" + Resources.STR_SR_MODULE_NOT_PRESENT);
                return;
            }

            Console.Write("\n" + Resources.STR_SR_LABELS_FOR_ALL_MODULES);
            foreach (KeyValuePair<string, string[]> module in projectTypeModuleInfo.ModuleInfo)
            {
                Console.Write("\n" + module.Key + ":");
                foreach (string label in module.Value)
                {
                    Console.Write("\n    " + label);
                }
                Console.Write("\n");
            }
        }

        /// <summary>
        /// Turns /mc pieces into ModuleConfig entries. For example, "ModA;L1|ModB;L2" gives two
        /// entries. The split is at the first ';', so a label may itself contain ';'. A piece
        /// without ';' becomes an empty module and label, which is accepted and added. The first
        /// invalid pair discards the whole list by returning null.
        /// </summary>
        private SigningService.ModuleConfig[] GetCurrentModuleConfig()
        {
            string module = string.Empty;
            string label = string.Empty;
            List<SigningService.ModuleConfig> moduleConfigs = new List<SigningService.ModuleConfig>();

            if (specModulesAndLabels != null)
            {
                foreach (string moduleAndLabel in specModulesAndLabels)
                {
                    SigningService.ModuleConfig moduleConfig = new SigningService.ModuleConfig();
                    int separatorIndex = moduleAndLabel.IndexOf(';');
                    module = separatorIndex != -1 ? moduleAndLabel.Remove(separatorIndex) : "";
                    label = separatorIndex != -1 ? moduleAndLabel.Remove(0, separatorIndex + 1) : "";
                    if (!ValidModuleAndLabel(module, label))
                    {
                        return null;
                    }
                    moduleConfig.Module = module;
                    moduleConfig.Label = label;
                    moduleConfigs.Add(moduleConfig);
                }
            }
            return moduleConfigs.ToArray();
        }

        /// <summary>
        /// An empty module and empty label are allowed through. Otherwise the module must match a
        /// key and the label must be in that module's list, both ignoring case under the current
        /// culture, with a specific message for each kind of miss.
        /// </summary>
        public bool ValidModuleAndLabel(string module, string label)
        {
            if (string.IsNullOrEmpty(module) && string.IsNullOrEmpty(label))
            {
                return true;
            }

            foreach (KeyValuePair<string, string[]> moduleInfo in projectTypeModuleInfo.ModuleInfo)
            {
                if (string.Compare(module, moduleInfo.Key, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    foreach (string supportedLabel in moduleInfo.Value)
                    {
                        if (string.Compare(label, supportedLabel, StringComparison.CurrentCultureIgnoreCase) == 0)
                        {
                            return true;
                        }
                    }
                    Console.Write("\n" + Resources.STR_SR_LABEL_NOT_PRESENT);
                    return false;
                }
            }
            Console.Write("\n" + Resources.STR_SR_MODULE_NOT_PRESENT);
            return false;
        }

        /// <summary>
        /// A null image writes nothing. Missing parent folders are created, and an existing file is
        /// overwritten. Errors are printed, not thrown, so PerformSigning still goes on to CleanUp
        /// and the report.
        /// </summary>
        public void ReceiveSignedImage(byte[] outImage)
        {
            try
            {
                if (outImage == null)
                {
                    return;
                }
                string outputDirectory = Path.GetDirectoryName(sOutputFile);
                if (!string.IsNullOrEmpty(outputDirectory) && !Directory.Exists(outputDirectory))
                {
                    Directory.CreateDirectory(outputDirectory);
                }
                File.WriteAllBytes(sOutputFile, outImage);
                Console.Write("\nSigned image written to output file successfully");
            }
            catch (Exception ex)
            {
                string message = "\nError while writing the signed image. " + ex.Message;
                Console.Write(message);
            }
        }

        /// <summary>
        /// Names the report from the local time to the second in "log_yyyyMMddHHmmss.txt", so two
        /// runs within the same second write the same file. It goes in the output file's folder, or
        /// in the working directory when the output path has no folder. The text is written as
        /// UTF-16.
        /// </summary>
        private void GenerateSigningReport(string reportContents)
        {
            try
            {
                string reportFile = string.Format("log_{0:yyyyMMddHHmmss}.txt", DateTime.Now);
                string outputDirectory = Path.GetDirectoryName(sOutputFile);
                if (!string.IsNullOrEmpty(outputDirectory) && !Directory.Exists(outputDirectory))
                {
                    Directory.CreateDirectory(outputDirectory);
                }
                if (!string.IsNullOrEmpty(outputDirectory))
                {
                    reportFile = outputDirectory + "\\" + reportFile;
                }
                File.WriteAllText(reportFile, reportContents, Encoding.Unicode);
            }
            catch (Exception ex)
            {
                string message = "\nError while writing to the report file. " + ex.Message;
                Console.Write(message);
            }
        }
    }
}
