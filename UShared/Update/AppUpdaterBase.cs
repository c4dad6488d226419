/*
 * Shared file steps for the update classes. CleanupWorkingFolder empties the working folder, and
 * UnzipNewestDownload extracts the package into it and deletes the zip.
 * File_Create_UPD_SerializedFile replaces any old .zip and .upd files with a binary-serialized
 * list of UpdateFile entries and logs it. Callers clean first, then unzip, then read the manifest
 * and write the .upd file. The file steps swallow their own exceptions and report failure only
 * through a null return.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UShared.Objects;

#endregion

namespace UShared.Update
{
    /// <summary>
    /// The steps that the app updaters share: clean the working folder, unpack, write the .upd file.
    /// </summary>
    internal class AppUpdaterBase
    {
        /// <summary>
        /// Root .xml files are deleted one at a time, so one locked file doesn't stop the rest.
        /// </summary>
        internal void CleanupWorkingFolder(DirectoryInfo updWorkingFolder)
        {
            // Step 1 : delete *.xml in root
            foreach (var tmpXml in Directory.GetFiles(updWorkingFolder.FullName, @"*.xml").ToList())
            {
                try
                {
                    File.Delete(tmpXml);
                }
                catch
                {
                }
            }
            // Step 2 : delete all subfolders
            foreach (var tmpDir in Directory.GetDirectories(updWorkingFolder.FullName, @"*.*").ToList())
            {
                // A failure anywhere inside one subfolder skips the rest of that subfolder, but
                // not the other subfolders.
                try
                {
                    var di = new DirectoryInfo(tmpDir);
                    foreach (var file in di.GetFiles())
                        file.Delete();
                    foreach (var subDir in di.GetDirectories())
                        subDir.Delete(true);

                    // A subfolder whose full path contains ROLLBACK, in any case, is emptied but
                    // kept. Every other subfolder is removed after being emptied.
                    if (!tmpDir.ToUpper().Contains(@"ROLLBACK"))
                        Directory.Delete(tmpDir);
                }
                catch
                {
                }
            }
        }

        internal string File_Create_UPD_SerializedFile(DirectoryInfo updWorkingFolder, string newestPackageName,
            List<UpdateFile> uFiles)
        {
            // Example: "AppPackage_2.zip" becomes "AppContent_2.upd". Both replacements are
            // case-sensitive and change every occurrence.
            var updFilename = newestPackageName.Replace(@".zip", @".upd").Replace("Package", "Content");
            var outputFile = Path.Combine(updWorkingFolder.FullName, updFilename);

            // Deletes every .zip and .upd in the folder, including any earlier .upd with the same
            // name.
            foreach (var fileToDelete in new[] { "*.zip", "*.upd" }.SelectMany(f => Directory.GetFiles(updWorkingFolder.FullName, f)).ToList())
            {
                try
                {
                    File.Delete(fileToDelete);
                }
                catch (Exception)
                {
                }
            }

            using (var stream = File.Create(outputFile))
            {
                try
                {
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(stream, uFiles);
                }
                catch (SerializationException)
                {
                    // On a serialization failure the partly written file stays on disk, but the
                    // method returns null, which the callers treat as failure.
                    return null;
                }
            }
            // Wegschrijven in History log (bestand afsluiten)
            var logFixPath = Path.Combine(updWorkingFolder.FullName, "_History.log");
            try
            {
                if (!File.Exists(logFixPath))
                    File.Create(logFixPath).Close();

                using (var tw = File.AppendText(logFixPath))
                {
                    // Appends one line for each processed package. A log failure is ignored and
                    // doesn't change the returned path.
                    tw.WriteLine("{0:dd-MM-yyyy HH:mm} Processed >> {1}", DateTime.Now, updFilename);
                }
            }
            catch (Exception)
            {
            }
            return outputFile;
        }

        internal string UnzipNewestDownload(DirectoryInfo updWorkingFolder, FileInfo newestPackage)
        {
            if (!File.Exists(newestPackage.FullName))
                return null;

            try
            {
                // ExtractToDirectory throws when a file it would write already exists, which is
                // why callers clean the folder first. The zip is deleted only after a complete
                // extract.
                ZipFile.ExtractToDirectory(newestPackage.FullName, updWorkingFolder.FullName);
                File.Delete(newestPackage.FullName);
                return updWorkingFolder.FullName;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
