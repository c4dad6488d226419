// Stand-in for the vendor's file replacer su32.exe, which cannot be had here. Written from its
// callers: UInstaller.ProcessApplicationFiles and CmdUpdates.StartInstallation start it with the
// path of an unpacked update's .upd file (a BinaryFormatter List<UpdateFile>).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UShared.Objects;

namespace su32
{
    internal static class Program
    {
        /// <summary>
        /// Copies each unpacked file over the file it replaces and removes it, then removes the
        /// folders left empty beside the .upd file. What could not be copied stays, so that the
        /// callers see the update as not yet complete.
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length != 1 || !File.Exists(args[0])) return 1;

            var updFile = new FileInfo(args[0]);
            List<UpdateFile> updateFiles;
            using (var stream = updFile.OpenRead())
            {
                updateFiles = (List<UpdateFile>)new BinaryFormatter().Deserialize(stream);
            }

            var failed = 0;
            foreach (var updateFile in updateFiles)
            {
                try
                {
                    Directory.CreateDirectory(updateFile.Destination.DirectoryName);
                    File.Copy(updateFile.Source.FullName, updateFile.Destination.FullName, true);
                    File.Delete(updateFile.Source.FullName);
                }
                catch (Exception ex)
                {
                    failed++;
                    Console.Error.WriteLine("{0}: {1}", updateFile.Source.FullName, ex.Message);
                }
            }

            // Deepest folders first, so that a parent is empty once its children are gone.
            foreach (var folder in updFile.Directory.GetDirectories("*", SearchOption.AllDirectories).OrderByDescending(d => d.FullName.Length))
            {
                if (!folder.EnumerateFileSystemInfos().Any()) folder.Delete();
            }

            return failed == 0 ? 0 : 2;
        }
    }
}
