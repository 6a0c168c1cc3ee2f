/*
 * Runs SigningClient.exe against the SigningService process that the StandInSigningService fixture
 * starts once for this class and stops after its last test. Each test checks the client's output,
 * the signed file or the UTF-16 log the client writes. The expected project types, modules, labels
 * and keys are what the service is expected to be set up with. Inputs go to a fresh temp folder
 * and the client writes to an out subfolder there, which the failing cases must leave uncreated.
 * FirmwareImage builds images that carry a firmware GUID; plain images lack that structure.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// SigningClient against the stand-in signing service and the projects of its SigningData.xml.
    /// </summary>
    [Collection("SigningClient")]
    public class SigningJobTests : IClassFixture<StandInSigningService>
    {
        /// <summary>
        /// Firmware GUID that the service maps to project type NonAptio, with secure flash and
        /// secure boot keys but no secure flash revocation key.
        /// </summary>
        private const string AlphaGuid = "6f1c7a9e-3b2d-4c5e-8f10-112233445566";

        private readonly string folder = Tool.NewFolder();
        /// <summary>
        /// 70000 bytes of a repeating pattern; the cast wraps, so index 40 gives 280 - 256 = 24.
        /// </summary>
        private readonly byte[] image = Enumerable.Range(0, 70000).Select(i => (byte)(i * 7)).ToArray();

        private string Run(string arguments)
        {
            string output;
            Tool.Run(SigningClientTests.Exe, arguments, out output);
            return output;
        }

        private string WriteImage(string name, byte[] contents)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, contents);
            // Quoted, so a temp path with spaces stays one argument.
            return "\"" + path + "\"";
        }

        /// <summary>
        /// The first 100 bytes of image, the ASCII marker $FID, three bytes, the tag TAG000001, the
        /// GUID in Guid.ToByteArray order, then the whole image: 70132 bytes in all.
        /// </summary>
        private string FirmwareImage(string firmwareGuid)
        {
            byte[] fid = Encoding.ASCII.GetBytes("$FID").Concat(new byte[] { 4, 32, 0 }).Concat(Encoding.ASCII.GetBytes("TAG000001")).ToArray();
            return WriteImage("firmware.bin", image.Take(100).Concat(fid).Concat(new Guid(firmwareGuid).ToByteArray()).Concat(image).ToArray());
        }

        private string Output
        {
            // The out folder is not created here; the client has to create it.
            get { return "\"" + Path.Combine(folder, "out", "signed.bin") + "\""; }
        }

        private string Report()
        {
            // Single fails unless the run left exactly one log_*.txt; the log is read as UTF-16.
            return File.ReadAllText(Directory.GetFiles(Path.Combine(folder, "out"), "log_*.txt").Single(), Encoding.Unicode);
        }

        [Theory]
        [InlineData("/t NonAptio /mn", "Supported modules for project type NonAptio:\n    BIOS\n    EC")]
        [InlineData("/t NonAptio /ml", "Supported labels for all modules:\nBIOS:\n    Release\n    Debug\n\nEC:\n    Main")]
        [InlineData("/t NonAptio /ml ec", "Supported labels for module EC:\n    Main")]
        [InlineData("/t NonAptio /ml Fan", "The specified module is not supported")]
        [InlineData("/t Unknown /mn", "Error: 1: Project type 'Unknown' is not configured.")]
        public void ListsTheModulesAndLabelsOfAProjectType(string arguments, string expected)
        {
            // Listings come right after authentication; an unknown type is answered as error 1.
            Assert.Contains("Authenticated successfully\n" + expected, Run(arguments));
        }

        [Fact]
        public void SignsAnImageForAProjectType()
        {
            string layout = WriteImage("layout.txt", Encoding.ASCII.GetBytes("layout"));

            // /mc pairs module and label with ';' and separates pairs with '|'; /n sfb is reported
            // as SecureFlash and SecureBoot.
            string output = Run("/t NonAptio /i " + WriteImage("image.bin", image) + " /l " + layout + " /mc \"BIOS;Debug|EC;Main\" /o " + Output + " /n sfb");

            Assert.Contains("Authenticated successfully\nInput file sent successfully\nAdditional information sent successfully\n" +
                "Image signed successfully\nSigned image written to output file successfully", output);
            byte[] signed = File.ReadAllBytes(Path.Combine(folder, "out", "signed.bin"));
            // The signed file is the unchanged image followed by 256 more bytes.
            Assert.Equal(image.Length + 256, signed.Length);
            Assert.Equal(image, signed.Take(image.Length).ToArray());
            string report = Report();
            Assert.Contains("Project type        : NonAptio", report);
            Assert.Contains("Signing options     : SecureFlash, SecureBoot", report);
            Assert.Contains("Module;label        : BIOS;Debug", report);
            Assert.Contains("Module;label        : EC;Main", report);
            // The file types come from image.bin and layout.txt.
            Assert.Contains("Input file types    : .bin .txt", report);
        }

        [Fact]
        public void NamesTheProjectGuidOfANonStandardRun()
        {
            string layout = WriteImage("layout.txt", Encoding.ASCII.GetBytes("layout"));

            string output = Run("/c /p 11111111-2222-3333-4444-555555555555 /t NonAptio /i " + WriteImage("image.bin", image) + " /l " + layout +
                " /mc \"BIOS;Debug\" /o " + Output + " /n sfb");

            Assert.Contains("Signed image written to output file successfully", output);
            Assert.Contains("Active project GUID : 11111111-2222-3333-4444-555555555555", Report());
        }

        [Fact]
        public void SignsAnImageWhoseProjectComesFromItsFirmwareGuid()
        {
            string firmware = FirmwareImage(AlphaGuid);

            // With no /t, the project comes from the GUID after $FID, and the output is again 256
            // bytes longer than the input.
            string output = Run("/i " + firmware + " /o " + Output + " /n sf");

            Assert.Contains("Signed image written to output file successfully", output);
            Assert.Equal(File.ReadAllBytes(firmware.Trim('"')).Length + 256, File.ReadAllBytes(Path.Combine(folder, "out", "signed.bin")).Length);
            Assert.Contains("Signing options     : SecureFlash", Report());
        }

        [Theory]
        [InlineData("")]
        [InlineData("/t NonAptio ")]
        public void ShowsTheConfiguredSigningKeysOfTheImagesProject(string projectTypeSwitch)
        {
            // /n sq only shows the key settings; with or without /t the project is the one of the
            // image's firmware GUID, and nothing is uploaded.
            string output = Run(projectTypeSwitch + "/i " + FirmwareImage(AlphaGuid) + " /n sq");

            Assert.Contains("Configured signing options:\n   Project Type                : NonAptio\n   Project GUID                : " + AlphaGuid +
                "\n   Secure Flash Key            : Configured\n   Secure Flash Revocation Key : Not configured\n   Secure Boot Key             : Configured", output);
            Assert.DoesNotContain("Input file sent", output);
        }

        [Theory]
        [InlineData(AlphaGuid, "/t NonAptio /mc \"BIOS;Beta\"", "The specified label is not supported for the module.")]
        [InlineData(AlphaGuid, "/t NonAptio /n sx", "Invalid signing option.")]
        [InlineData(AlphaGuid, "/n sfbr", "Secure flash revocation key is not configured for the project.")]
        [InlineData(AlphaGuid, "/n /r", "Secure flash revocation key is not configured for the project.")]
        [InlineData("0b7e5d4c-9a8f-4e21-b3c4-d5e6f7a8b9c0", "/n sb", "Secure boot key is not configured for the project.")]
        [InlineData("00000000-0000-0000-0000-000000000001", "/n sf", "No project is configured for the firmware GUID of the image.")]
        [InlineData(null, "/n sf", "Invalid firmware image: the firmware ID structure ($FID) was not found")]
        public void StopsBeforeUploadingWhatDoesNotFit(string firmwareGuid, string arguments, string expected)
        {
            // A null GUID sends the plain image, which has no $FID structure.
            string input = firmwareGuid != null ? FirmwareImage(firmwareGuid) : WriteImage("image.bin", image);

            string output = Run(arguments + " /i " + input + " /o " + Output);

            // Every refusal comes after authentication, before the upload and before the out
            // folder exists.
            Assert.Contains("Authenticated successfully\n" + expected, output);
            Assert.DoesNotContain("Input file sent", output);
            Assert.False(Directory.Exists(Path.Combine(folder, "out")));
        }
    }
}
