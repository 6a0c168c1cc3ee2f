/*
 * Runs injectProjectGuid2Inf.exe against a temp project folder holding fw.inf and Build/Token.h,
 * then checks the rewritten files and the exit code. Each test writes its inputs with
 * WriteProject, starts the tool through Run and reads the FirmwareId line back. The cases cover
 * the plain placeholder rewrite, the /r reactions when Token.h holds an ESRT GUID other than the
 * one the tool generates, and the stops when Token.h does not define that GUID.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Security.Tests
{
    public class InjectProjectGuid2InfTests
    {
        /// <summary>
        /// The ESRT GUID in the C initializer form Token.h uses; in registry form it is
        /// {12345678-1234-5678-9abc-def012345678}, which the bypass case expects in the INF.
        /// </summary>
        private const string HeaderGuid = "{ 0x12345678, 0x1234, 0x5678, 0x9a, 0xbc, 0xde, 0xf0, 0x12, 0x34, 0x56, 0x78 }";
        /// <summary>
        /// Holds each value the tool rewrites, {PROJECT_GUID}, the decimal 16, {SYSTEM_ROOT}, the
        /// {EOL} line and the DriverVer version, with CRLF line ends, which the last test compares
        /// too.
        /// </summary>
        private const string Inf =
            "[Version]\r\nDriverVer=01/01/2020,1.2A\r\n[Firmware_AddReg]\r\nHKR,,FirmwareId,,{PROJECT_GUID}\r\n" +
            "HKR,,FirmwareVersion,%REG_DWORD%,16\r\nHKR,,Path,,{SYSTEM_ROOT}\\Firmware\r\n{EOL} end of section\r\n";

        private static readonly string Exe = Tool.Exe("003_injectProjectGuid2Inf", "injectProjectGuid2Inf.exe");
        private static readonly string HardwareIdsFolder = Path.GetDirectoryName(Tool.Exe("stubs/ComputerHardwareIds", "ComputerHardwareIds.exe"));

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own empty project
        /// folder.
        /// </summary>
        private readonly string projectDir = Tool.NewFolder();

        private string TokenH
        {
            get { return Path.Combine(projectDir, "Build", "Token.h"); }
        }

        private string InfPath
        {
            get { return Path.Combine(projectDir, "fw.inf"); }
        }

        private void WriteProject(string tokenH)
        {
            File.WriteAllText(InfPath, Inf);
            Directory.CreateDirectory(Path.Combine(projectDir, "Build"));
            File.WriteAllText(TokenH, tokenH);
        }

        private int Run(string extraArguments, out string output)
        {
            // fw.inf is given as a relative name and Tool.Run sets no working directory, so the
            // tool has to resolve it through the PROJECT_DIR variable.
            string arguments = "/f fw.inf /t \"" + HardwareIdsFolder + "\" /msys \"Maker Inc\" /p \"v12.3\" " + extraArguments;
            return Tool.Run(Exe, arguments, out output, projectDir);
        }

        private string FirmwareIdLine()
        {
            return File.ReadAllLines(InfPath).Single(line => line.StartsWith("HKR,,FirmwareId"));
        }

        [Fact]
        public void RewritesThePlaceholdersOfTheInf()
        {
            WriteProject(string.Empty);

            string output;
            int exitCode = Run(string.Empty, out output);

            Assert.Equal(0, exitCode);
            string[] rewritten = File.ReadAllLines(InfPath);
            // The FirmwareId line is compared with itself because the tool generates that GUID,
            // and the pattern below checks it; the {EOL} line comes back empty and 16 becomes
            // 0x10.
            Assert.Equal(new[]
            {
                "[Version]",
                "DriverVer=01/01/2020,2.10",
                "[Firmware_AddReg]",
                rewritten[3],
                "HKR,,FirmwareVersion,%REG_DWORD%,0x10",
                "HKR,,Path,,%SystemRoot%\\Firmware",
                ""
            }, rewritten);
            // Lower-case hex with version digit 5 and variant digit 8, 9, a or b, the shape of a
            // name-based SHA-1 GUID.
            Assert.Matches("^HKR,,FirmwareId,,\\{[0-9a-f]{8}-[0-9a-f]{4}-5[0-9a-f]{3}-[89ab][0-9a-f]{3}-[0-9a-f]{12}\\}$", rewritten[3]);

            // A second run on the rewritten file must leave every line as it was, GUID included.
            Assert.Equal(0, Run(string.Empty, out output));
            Assert.Equal(rewritten, File.ReadAllLines(InfPath));

            // With fresh placeholders, -d must keep the DriverVer version at 1.2A instead of the
            // 2.10 the plain run writes.
            File.WriteAllText(InfPath, Inf);
            Assert.Equal(0, Run("-d", out output));
            Assert.Equal("DriverVer=01/01/2020,1.2A", File.ReadAllLines(InfPath)[1]);
        }

        [Fact]
        public void FixesTokenHAndTheCapsuleListOnTheFly()
        {
            // Token.h names FW_ESRT_GUID as the ESRT token and defines it as HeaderGuid; OTHER
            // checks that unrelated defines survive the fix.
            WriteProject("#define SysFwUpdEsrtToken\tFW_ESRT_GUID\n#define FW_ESRT_GUID\t" + HeaderGuid + "\n#define OTHER\t1\n");
            string capsuleGuidsH = Path.Combine(projectDir, "Build", "AmiFwCapsuleGuids.h");
            File.WriteAllText(capsuleGuidsH, "EFI_GUID AmiFwCapsuleGuidList[] = {\n   " + HeaderGuid + ",\n};\n");

            string output;
            int exitCode = Run("/r 2", out output);

            string toolGuid = FirmwareIdLine().Substring("HKR,,FirmwareId,,".Length);
            string hex = toolGuid.Replace("{", "").Replace("}", "").Replace("-", "");
            // Turns the tool's GUID back into Token.h's initializer form by splitting its 32 hex
            // digits 8, 4, 4 and eight pairs; {12345678-1234-5678-9abc-def012345678} gives exactly
            // HeaderGuid.
            string cForm = "{ 0x" + hex.Substring(0, 8) + ", 0x" + hex.Substring(8, 4) + ", 0x" + hex.Substring(12, 4) + ", " +
                string.Join(", ", Enumerable.Range(0, 8).Select(i => "0x" + hex.Substring(16 + 2 * i, 2))) + " }";
            Assert.Equal(0, exitCode);
            Assert.Contains("On-the-fly fix it.", output);
            Assert.Matches("^\\{[0-9a-f]{8}-[0-9a-f]{4}-5[0-9a-f]{3}-[89ab][0-9a-f]{3}-[0-9a-f]{12}\\}$", toolGuid);
            Assert.Equal(new[] { "#define SysFwUpdEsrtToken\tFW_ESRT_GUID", "#define FW_ESRT_GUID\t" + cForm, "#define OTHER\t1" }, File.ReadAllLines(TokenH));
            // Offset 30 falls just after the third field and its comma, so the capsule entry is
            // expected with the eight bytes in their own braces and a trailing comma.
            Assert.Equal("   " + cForm.Insert(30, "{ ") + " },", File.ReadAllLines(capsuleGuidsH)[1]);

            // The first run replaced the placeholders, so the INF is reset, and Token.h now holds
            // the tool's own GUID in upper-case hex.
            File.WriteAllText(InfPath, Inf);
            File.WriteAllText(TokenH, "#define SysFwUpdEsrtToken\tFW_ESRT_GUID\n#define FW_ESRT_GUID\t" + cForm.ToUpper().Replace("0X", "0x") + "\n");
            exitCode = Run("/r 1", out output);

            Assert.Equal(0, exitCode);
            Assert.Contains("Configure ESRT GUID correctly.", output);
            Assert.Equal("HKR,,FirmwareId,," + toolGuid.ToUpper(), FirmwareIdLine());
        }

        [Theory]
        [InlineData("0", 0, "Bypass but risky.", "HKR,,FirmwareId,,{12345678-1234-5678-9abc-def012345678}")]
        [InlineData("1", 255, "Please correct it first.", "HKR,,FirmwareId,,{PROJECT_GUID}")]
        public void ReactsToAMismatchAsAsked(string reaction, int expectedExitCode, string expectedMessage, string expectedFirmwareId)
        {
            WriteProject("#define SysFwUpdEsrtToken\tFW_ESRT_GUID\n#define FW_ESRT_GUID\t" + HeaderGuid + "\n");

            string output;
            int exitCode = Run("/r " + reaction, out output);

            // Reaction 0 carries on with the header's GUID and exits 0; reaction 1 stops with 255
            // and leaves the placeholder; neither touches Token.h.
            Assert.Equal(expectedExitCode, exitCode);
            Assert.Contains("Warning: ESRT GUID configuration is mismatch", output);
            Assert.Contains(expectedMessage, output);
            Assert.Equal(expectedFirmwareId, FirmwareIdLine());
            Assert.Equal("#define FW_ESRT_GUID\t" + HeaderGuid, File.ReadAllLines(TokenH)[1]);
        }

        [Theory]
        [InlineData("#define DevFwUpdEsrtToken\tFW_ESRT_GUID\n", "Could not find FwUpdEsrtToken.")]
        [InlineData("#define SysFwUpdEsrtToken\tFW_ESRT_GUID\n", "Could not find ESRT GUID token. Please check FwUpdEsrtToken configuration.")]
        public void StopsWhenTokenHLacksTheEsrtGuid(string tokenH, string expectedMessage)
        {
            WriteProject(tokenH);

            string output;
            int exitCode = Run("/r 0", out output);

            Assert.Equal(255, exitCode);
            Assert.Contains(expectedMessage, output);
            // The whole text is compared, so the stop must come before the INF is written at all.
            Assert.Equal(Inf, File.ReadAllText(InfPath));
        }
    }
}
