/*
 * Runs SigningClient.exe with no signing service listening and checks only what it prints: the
 * help texts, the argument checks that fail before any connection is tried, and the message when
 * no server answers. The Collection attribute groups these tests with SigningJobTests, so xUnit
 * never runs the two classes at the same time.
 */
using System.IO;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// SigningClient on its own, with no signing service listening.
    /// </summary>
    [Collection("SigningClient")]
    public class SigningClientTests
    {
        /// <summary>
        /// Also used by SigningJobTests, so both classes start the same build of the client.
        /// </summary>
        internal static readonly string Exe = Tool.Exe("002_SigningService", "SigningClient.exe");

        [Theory]
        [InlineData("", "Usage: \n Signing: ")]
        [InlineData("/?", "Usage: \n Signing: ")]
        [InlineData("/n", "Signing Option Usage : \n  /n sf ")]
        [InlineData("/v", "SigningClient v1.0.0\n\nPlease specify the input file for signing.")]
        public void PrintsUsageVersionAndSigningOptionHelp(string arguments, string expected)
        {
            string output;
            Tool.Run(Exe, arguments, out output);

            Assert.StartsWith("\nCopyright (C)2014", output);
            Assert.Contains(expected, output);
        }

        [Theory]
        [InlineData("/t X /x", "Check the arguments!")]
        [InlineData("/i missing.bin /o out.bin", "Specified unsigned image file does not exist.")]
        [InlineData("/c /t X /i {image} /o out.bin", "Please specify the project GUID.")]
        [InlineData("/c /p not-a-guid /i {image}", "Guid should contain 32 digits")]
        [InlineData("/t X /i {image}", "Please specify the output file.")]
        [InlineData("/mn", "Please specify the project type.")]
        [InlineData("/t X /mn /ml", "Please provide either '/mn' or '/ml' option")]
        public void RefusesArgumentsThatDoNotFit(string arguments, string expected)
        {
            // A real file per case, so checks that need an existing image are reached; cases
            // without {image} ignore it.
            string image = Path.Combine(Tool.NewFolder(), "image.bin");
            File.WriteAllText(image, "image");

            string output;
            Tool.Run(Exe, arguments.Replace("{image}", image), out output);

            Assert.Contains(expected, output);
            Assert.Contains("Usage: ", output);
            // Each refusal must come before the client tries to reach a server.
            Assert.DoesNotContain("Server not found", output);
        }

        [Fact]
        public void SaysSoWhenNoSigningServiceListens()
        {
            string folder = Tool.NewFolder();
            string image = Path.Combine(folder, "image.bin");
            File.WriteAllText(image, "image");

            string output;
            Tool.Run(Exe, "/t X /i \"" + image + "\" /o \"" + Path.Combine(folder, "signed.bin") + "\"", out output);

            Assert.Contains("Server not found. Please check your network connection", output);
            // A failed connection leaves no output file.
            Assert.False(File.Exists(Path.Combine(folder, "signed.bin")));
        }
    }
}
