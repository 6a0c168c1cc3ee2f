/*
 * Copies a native library embedded as a manifest resource into a folder and loads it, then keeps
 * its handle in a static list shared by both methods. The file on disk is rewritten only when it
 * is missing or its SHA-1 hash differs from the resource bytes. UnloadAllUnmanagedLibraries later
 * frees every handle that an earlier load recorded.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.IO;

namespace common
{
    /// <summary>
    /// To manage unmanaged dependant library.
    /// </summary>
    internal class LibraryHandler
    {
        /// <summary>
        /// List to keep tracking of loaded libraries
        /// </summary>
        private static List<IntPtr> libraryHandles = new List<IntPtr>();

        /// <summary>
        /// Function to Load unmanaged library from resource.
        /// </summary>
        /// <param name="assembly">Executing assembly.</param>
        /// <param name="libraryResourceName">Unmanaged library's resource name.</param>
        /// <param name="libraryName">Unmanaged library's file name.</param>
        /// <param name="libraryFileLocation">Tempory directory path to load unmanaged library.</param>
        /// <returns>True if the library was loaded.</returns>
        [SuppressMessage("Critical Code Smell", "S3958:Streams should be properly instantiated", Justification = "BinaryReader(stream) will internaly call using() when reading the stream.")]
        public static bool LoadUnmanagedLibraryFromResource(
                   Assembly assembly,
                   string libraryResourceName,
                   string libraryName,
                   string libraryFileLocation)
        {
            bool status = true;
            // The library's file name is joined to the target folder, and that path is used for
            // the hash check, the write and the load.
            string libraryFilePath = Path.Combine(libraryFileLocation, libraryName);
            byte[] resourceData = null;

            try
            {
                //Read library file from resource
                using (Stream resourceStream = assembly.GetManifestResourceStream(libraryResourceName))
                {
                    // The whole resource is read into memory. If no resource has that name, the
                    // stream is null, the read throws, and the catch returns false.
                    resourceData = new BinaryReader(resourceStream).ReadBytes((int)resourceStream.Length);
                }

                //Check if library already exist on physical location and is match with resource file
                if (File.Exists(libraryFilePath))
                {
                    // The existing file's hash is compared with the resource's hash, so a file
                    // that already matches is kept and not rewritten.
                    HashAlgorithm hashAlgorithm = HashAlgorithm.Create("SHA1");
                    byte[] storedhash = hashAlgorithm.ComputeHash(File.ReadAllBytes(libraryFilePath));
                    byte[] resourceHash = hashAlgorithm.ComputeHash(resourceData);
                    if (!storedhash.SequenceEqual(resourceHash))
                    {
                        // A file whose bytes differ from the resource is overwritten with the
                        // resource bytes.
                        File.WriteAllBytes(libraryFilePath, resourceData);
                    }
                }
                else
                {
                    //create directory if not present
                    if (!Directory.Exists(libraryFileLocation))
                    {
                        // Directory.CreateDirectory also creates any missing parent folders.
                        Directory.CreateDirectory(libraryFileLocation);
                    }

                    //write resource file to physical location
                    File.WriteAllBytes(libraryFilePath, resourceData);
                }

                {
                    //Load library physical location.
                    IntPtr pLib = NativeWrapper.LoadLibrary(libraryFilePath);

                    // A zero handle means the load failed, so the method returns false and records
                    // no handle.
                    if (pLib != IntPtr.Zero)
                    {
                        // The handle is stored so that UnloadAllUnmanagedLibraries can free it
                        // later.
                        libraryHandles.Add(pLib);
                        status = true;
                    }
                    else
                    {
                        status = false;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while reading, hashing, writing or loading is turned into a false
                // result instead of an exception.
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Function to unload all libraries loaded using LoadUnmanagedLibraryFromResource() function.
        /// </summary>
        /// <returns>True if every library was freed.</returns>
        public static bool UnloadAllUnmanagedLibraries()
        {
            bool status = true;

            // One failed free does not stop the loop; it only makes the result false. An empty
            // list returns true.
            foreach (IntPtr pLib in libraryHandles)
            {
                //Free library.
                if (!NativeWrapper.FreeLibrary(pLib))
                {
                    status = false;
                }
            }
            libraryHandles.Clear();

            return status;
        }
    }
}
