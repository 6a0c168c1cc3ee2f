using System;
using System.IO;
using System.Linq;
using System.Text;
using Force.Crc32;
using Xunit;

namespace Security.Tests
{
    public class BinaryModifierTests
    {
        private static readonly string Exe = Tool.Exe("001_BinaryModifier", "BinaryModifier.exe");

        private static string NewImage(int length, byte fill)
        {
            string image = Path.Combine(Tool.NewFolder(), "image.bin");
            File.WriteAllBytes(image, Enumerable.Repeat(fill, length).ToArray());
            return image;
        }

        [Fact]
        public void PatchesTheListedBytes()
        {
            string image = NewImage(64, 0xAA);

            string output;
            int exitCode = Tool.Run(Exe, "/f \"" + image + "\" /o \"10,1F\" /d \"FF,0\"", out output);

            byte[] patched = File.ReadAllBytes(image);
            Assert.Equal(0, exitCode);
            Assert.Equal(64, patched.Length);
            Assert.Equal(0xFF, patched[0x10]);
            Assert.Equal(0x00, patched[0x1F]);
            Assert.Equal(62, patched.Count(b => b == 0xAA));
        }

        [Fact]
        public void StampsACrc32TrailerIntoEachRegion()
        {
            string image = NewImage(0x200, 0xFF);
            byte[] original = File.ReadAllBytes(image);
            original[0x120] = 0x5A;
            File.WriteAllBytes(image, original);
            uint expectedCrc = Crc32Algorithm.Compute(original, 0x100, 256);

            string output;
            int exitCode = Tool.Run(Exe, "/f \"" + image + "\" /cs \"0x100,256\"", out output);

            byte[] stamped = File.ReadAllBytes(image);
            Assert.Equal(0, exitCode);
            Assert.Contains("Compute CRC32 start: 256 size : 256", output);
            Assert.Equal("$MCSS", Encoding.ASCII.GetString(stamped, 0x1F0, 5));
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF }, stamped.Skip(0x1F5).Take(3).ToArray());
            Assert.Equal(256, BitConverter.ToInt32(stamped, 0x1F8));
            Assert.Equal(expectedCrc, BitConverter.ToUInt32(stamped, 0x1FC));
            Assert.Equal(original.Take(0x1F0), stamped.Take(0x1F0));
        }

        [Fact]
        public void RefusesARegionWhoseTrailerIsStampedAlready()
        {
            string image = NewImage(4096, 0xFF);
            string output;
            Tool.Run(Exe, "/f \"" + image + "\" /cs \"0,4096\"", out output);
            byte[] stampedOnce = File.ReadAllBytes(image);

            int exitCode = Tool.Run(Exe, "/f \"" + image + "\" /cs \"0,4096\"", out output);

            Assert.Equal(0xFF, exitCode);
            Assert.Equal(stampedOnce, File.ReadAllBytes(image));
        }

        [Theory]
        [InlineData("/o \"10,1F\" /d \"FF\"")]
        [InlineData("/cs \"0,64,32\"")]
        public void LeavesTheFileAloneWhenTheListsDoNotPairUp(string arguments)
        {
            string image = NewImage(64, 0xFF);

            string output;
            int exitCode = Tool.Run(Exe, "/f \"" + image + "\" " + arguments, out output);

            Assert.Equal(0, exitCode);
            Assert.True(File.ReadAllBytes(image).All(b => b == 0xFF));
        }
    }
}
