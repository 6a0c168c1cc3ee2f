/*
 * Stand-in for the Windows tool ComputerHardwareIds.exe, which can't be had here. It computes only
 * the one hardware ID that injectProjectGuid2Inf reads: the name-based (version 5) UUID of
 * "<manufacturer>&<product>" in the namespace 70ffd812-4c7f-4c7d-0000-000000000000, printed as
 * "{guid} <- Manufacturer + ProductName".
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ComputerHardwareIds
{
    class Program
    {
        static readonly byte[] hardwareIdNamespace = { 0x70, 0xff, 0xd8, 0x12, 0x4c, 0x7f, 0x4c, 0x7d, 0, 0, 0, 0, 0, 0, 0, 0 };

        static int Main(string[] args)
        {
            string manufacturer = null;
            string product = null;

            for (int i = 0; i < args.Length - 1; i++)
            {
                switch (args[i].ToLowerInvariant())
                {
                    case "/mfg":
                        manufacturer = args[++i];
                        break;
                    case "/product":
                        product = args[++i];
                        break;
                }
            }

            if (manufacturer == null || product == null)
            {
                Console.WriteLine("Usage: ComputerHardwareIds.exe /mfg <manufacturer> /product <product name>");
                return 1;
            }

            byte[] name = Encoding.Unicode.GetBytes(manufacturer + "&" + product);
            byte[] hashInput = new byte[hardwareIdNamespace.Length + name.Length];
            Array.Copy(hardwareIdNamespace, hashInput, hardwareIdNamespace.Length);
            Array.Copy(name, 0, hashInput, hardwareIdNamespace.Length, name.Length);

            byte[] uuid = new byte[16];
            using (SHA1 sha1 = SHA1.Create())
            {
                Array.Copy(sha1.ComputeHash(hashInput), uuid, 16);
            }
            uuid[6] = (byte)((uuid[6] & 0x0F) | 0x50);
            uuid[8] = (byte)((uuid[8] & 0x3F) | 0x80);

            string hex = BitConverter.ToString(uuid).Replace("-", "").ToLowerInvariant();
            Console.WriteLine("{{{0}-{1}-{2}-{3}-{4}}} <- Manufacturer + ProductName", hex.Substring(0, 8), hex.Substring(8, 4), hex.Substring(12, 4), hex.Substring(16, 4), hex.Substring(20, 12));
            return 0;
        }
    }
}
