/*
 * Reads the whole file named by /f into memory, patches single bytes from the /o and /d lists,
 * stamps each region listed in /cs, then writes the buffer back over the file. Arguments are
 * parsed into shared static strings first, and both DoWorkOnChunk and CalculateChecksum read them,
 * so parsing must come before either. The exit code is CalculateChecksum's result: 0 when no
 * region is requested or every stamp succeeds, -1 otherwise. The file is rewritten even on -1,
 * keeping the patches and any regions stamped before the failure.
 */
using System;
using System.IO;
using Force.Crc32;

namespace BinaryModifier
{
    class Program
    {

        /// <summary>
        /// Each stays empty unless its switch is given; empty offset and data skip patching, and an
        /// empty checksum skips stamping.
        /// </summary>
        static string  filename = string.Empty;
        static string  offset = string.Empty;
        static string  data = string.Empty;
        static string  checksum = string.Empty;

        static int Main(string[] args)
        {

            praseArguments(args);

            FileInfo f1 = new FileInfo(filename);
            long length = f1.Length;
            int exitCode = 0;
            using (FileStream fs = File.Open(filename, FileMode.Open, FileAccess.ReadWrite))
            {
                byte[] chunk = new byte[length];
                long fileInChunkOffset = fs.Position;
                fs.Read(chunk, 0, (int)length);

                DoWorkOnChunk(ref chunk);
                //Calcualte CRC32
                exitCode = CalculateChecksum(ref chunk);

                // Seeking back to the start recorded before the read makes the write overwrite the
                // original bytes in place, so the file length is unchanged.
                fs.Seek(fileInChunkOffset, SeekOrigin.Begin);
                fs.Write(chunk, 0, (int)length);
                Console.WriteLine( string.Format("BinaryEditor write {0} successfully.", filename ) );
            }

            return exitCode;

        }

        private static void DoWorkOnChunk(ref byte[] chunk)
        {

            // When both lists equal this marker, patching is skipped, just as when both are empty.
            string notClone = "NeedToBeCloned";

            if (offset.Length == 0 && data.Length == 0)
            {
                return;
            }

            if (offset.Equals(notClone) && data.Equals(notClone))
            {
                return;
            }

            // Entries are split on runs of commas and spaces and pair up by position: /o "10,1F"
            // with /d "FF,0" sets chunk[0x10] to 0xFF and chunk[0x1F] to 0x00.
            string[] offsetString = offset.Trim().Split(", ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string[] dataString = data.Trim().Split(", ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            // If the counts differ, no byte is patched at all.
            if (offsetString.Length == dataString.Length)
            {
                for (int i = 0; i < offsetString.Length; i++)
                {

                    uint Offset    = Convert.ToUInt32(offsetString[i], 16);
                    // Values above 0xFF, such as "1FF" (511), make Convert.ToByte throw.
                    int Data       = Convert.ToInt16(dataString[i], 16);

                    chunk[Offset]    = Convert.ToByte(Data);

                }
            }

            
        }

        private static int CalculateChecksum(ref byte[] chunk)
        {

            if (checksum.Length == 0)
            {
                return 0;
            }

            // /cs holds start,size pairs, each read as hex when prefixed "0x" and as decimal
            // otherwise; "0x100,256" gives a region from 256 to 511 with its trailer at 496 to
            // 511.
            string[] checksumString = checksum.Trim().Split(", ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string HexFormat = "0x";
            int StartOfComputing = 0;
            int SizeofComputing = 0;
            /* Signature */
            byte[] CaculateSignature = new byte[] { 0X24, 0X4D, 0X43, 0X53, 0X53 }; //$MCSS

            // An odd count of entries skips the loop, so nothing is stamped and 0 is returned.
            if( ( checksumString.Length % 2 ) == 0 )
            {

                for (int i = 0; i < checksumString.Length; i += 2)
                {

                    if (string.Compare(checksumString[i], 0, HexFormat, 0, HexFormat.Length) == 0)
                    {
                        StartOfComputing = Convert.ToInt32(checksumString[i], 16);
                    }
                    else 
                    {
                        StartOfComputing = Convert.ToInt32(checksumString[i], 10);
                    }
                    if (string.Compare(checksumString[i + 1], 0, HexFormat, 0, HexFormat.Length) == 0)
                    {
                        SizeofComputing = Convert.ToInt32(checksumString[i + 1], 16);
                    }
                    else
                    {
                        SizeofComputing = Convert.ToInt32(checksumString[i + 1], 10);
                    }

                    // The CRC covers the whole region, including the trailer, which must still be
                    // all 0xFF at this point.
                    UInt32 crc32 = Crc32Algorithm.Compute(chunk, StartOfComputing, SizeofComputing);

                    /* Save crc32 to last 4 Byte in CaculateChecksum */
                    byte[] chunkRangeCrc32 = BitConverter.GetBytes(crc32);
                    // Trailer layout: signature in bytes 0 to 4, bytes 5 to 7 left as 0xFF, the
                    // start in bytes 8 to 11, and the CRC in bytes 12 to 15, both in machine byte
                    // order.
                    byte[] StartOfComputingValue = BitConverter.GetBytes(StartOfComputing);

                    for( int j = 0 ; j < 16 ; j++ ) {

                        // A trailer that is not all 0xFF, such as one already stamped, returns -1
                        // and leaves this region unchanged.
                        if( chunk[StartOfComputing + SizeofComputing - 16 + j] != 0xFF ) {
                            return -1;
                        }

                    }

                    /* Assign Signature */
                    Array.Copy( CaculateSignature, 0, chunk, StartOfComputing + SizeofComputing - 16, CaculateSignature.Length );
                    /* Assign StartOfComputing */
                    Array.Copy(StartOfComputingValue, 0, chunk, StartOfComputing + SizeofComputing - 8, StartOfComputingValue.Length);
                    /* Assign chunkRange */
                    Array.Copy(chunkRangeCrc32, 0, chunk, StartOfComputing + SizeofComputing - chunkRangeCrc32.Length, chunkRangeCrc32.Length);

                    System.Console.WriteLine("Compute CRC32 start: " + StartOfComputing.ToString() + " size : " + SizeofComputing.ToString() + " CRC32 : 0x" + crc32.ToString("X2") );
                }
            }

            return 0;
        }

        /// <summary>
        /// Each switch takes the next argument as its value, and a repeated switch keeps the last
        /// one. Unknown tokens are skipped, and a switch given last throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static void praseArguments( string[] args ) 
        {

            int i = 0;
            string cmd;

            while( i < args.Length)
            {
                cmd = args[i];

                switch (cmd)
                {
                    case "/f":
                        filename   = args[++i];
                        break;
                    case "/o":
                        offset     = args[++i];
                        break;
                    case "/d":
                        data       = args[++i];
                        break;
                    case "/cs":
                        checksum   = args[++i];
                        break;
                }
                i++;
            }

        }

    }
}
