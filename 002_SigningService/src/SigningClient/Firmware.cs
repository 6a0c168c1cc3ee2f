/*
 * A firmware image read from disk, and the firmware ID structure in it that names the project:
 * "$FID", a 1-byte structure version, a 2-byte size, a 9-byte BIOS tag and then the firmware GUID.
 */
using System;
using System.IO;
using System.Text;

namespace SigningClient
{
    internal class Firmware
    {
        private static readonly byte[] FidSignature = Encoding.ASCII.GetBytes("$FID");
        private const int FW_GUID_OFFSET = 16;
        private const int FW_GUID_SIZE = 16;

        private readonly byte[] image;
        private readonly int fidOffset;

        /// <summary>
        /// Reads the image. A negative fidOffset searches it for the first "$FID"; zero or more is
        /// the structure's offset. An image with no structure there throws InvalidFirmwareException.
        /// </summary>
        public Firmware(string imagePath, int fidOffset)
        {
            image = File.ReadAllBytes(imagePath);
            this.fidOffset = fidOffset < 0 ? FindFidSignature() : fidOffset;
            if (this.fidOffset < 0 || !HasFidSignatureAt(this.fidOffset))
            {
                throw new InvalidFirmwareException("Invalid firmware image: the firmware ID structure ($FID) was not found in " + imagePath + ".");
            }
            if (this.fidOffset + FW_GUID_OFFSET + FW_GUID_SIZE > image.Length)
            {
                throw new InvalidFirmwareException("Invalid firmware image: " + imagePath + " is too short to hold the firmware GUID.");
            }
        }

        /// <summary>
        /// The firmware GUID in EFI byte order, written as 8-4-4-4-12.
        /// </summary>
        public string GetFWGuid()
        {
            byte[] guid = new byte[FW_GUID_SIZE];
            Array.Copy(image, fidOffset + FW_GUID_OFFSET, guid, 0, FW_GUID_SIZE);
            return new Guid(guid).ToString();
        }

        private int FindFidSignature()
        {
            for (int offset = 0; offset <= image.Length - FidSignature.Length; offset++)
            {
                if (HasFidSignatureAt(offset))
                {
                    return offset;
                }
            }
            return -1;
        }

        private bool HasFidSignatureAt(int offset)
        {
            if (offset + FidSignature.Length > image.Length)
            {
                return false;
            }
            for (int i = 0; i < FidSignature.Length; i++)
            {
                if (image[offset + i] != FidSignature[i])
                {
                    return false;
                }
            }
            return true;
        }
    }

    internal class InvalidFirmwareException : Exception
    {
        public InvalidFirmwareException(string message) : base(message)
        {
        }
    }
}
