using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SYRETIA.Runtime
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal static class SubFunctions
    {
        /// <summary>
        /// Create the root path of the BIN folder path and return it.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal static string BuildRootPath(string path)
        {
            // Keeps the segments before the first "bin" segment (case-insensitive) and returns
            // them with a trailing backslash. Without one it keeps the whole path. For example,
            // C:\App\bin\Debug gives C:\App\. Returns null if that folder does not exist or
            // anything throws.
            try
            {
                var stopWords = new[] { "bin" };

                // Splits only on backslashes, so a path written with forward slashes stays a
                // single segment.
                var directories = path.Split('\\');
                var rootPath = string.Empty;
                foreach (var item in directories)
                {
                    if (!stopWords.Contains(item.ToLower()))
                    {
                        rootPath += item + @"\";
                    }
                    else
                    {
                        if (Directory.Exists(rootPath))
                            return rootPath;

                        throw new Exception("Not a valid Rootfolder!");
                    }
                }

                if (Directory.Exists(rootPath))
                    return rootPath;

                throw new Exception("Not a valid Rootfolder!");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get the assembly directory - Assembly.Location will return the relative path of this class library so you won't get your program base folder
        /// </summary>
        /// <param name="assembly">Get a assembly to look at the code Base should be the calling assemlby</param>
        /// <returns>The directory path as string</returns>
        internal static string GetAssemblyDirectory(Assembly assembly)
        {
            // CodeBase is a file URI with escaped characters. Unescaping turns %20 back into
            // spaces before the directory is taken.
            var uri = new UriBuilder(assembly.CodeBase);
            var dir = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));

            return dir;
        }

        /// <summary>
        /// Get the executable of the calling assembly
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        internal static string GetExecutableName(Assembly assembly)
        {
            // FileName is the full path of the assembly file, not just its name. It is stored as
            // Executable and later checked with FileInfo.
            var fileInfo = FileVersionInfo.GetVersionInfo(assembly.Location);

            return fileInfo.FileName;
        }

        /// <summary>
        /// Return the software ID from the assembly
        /// </summary>
        /// <param name="callingAssembly">The calling Assembly of our dll</param>
        /// <returns>The software ID</returns>
        internal static string GetSoftwareID(Assembly callingAssembly)
        {
            // The product name comes from the version resource and can be null or empty, in which
            // case Inspector skips registration.
            var fileInfo = FileVersionInfo.GetVersionInfo(callingAssembly.Location);

            return fileInfo.ProductName;
        }

        /// <summary>
        /// Get the software name in format {softwareID} {assembly.major} {name}
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        internal static string GetSoftwareName(Assembly assembly, string name = "")
        {
            var productName = FileVersionInfo.GetVersionInfo(assembly.Location).ProductName;
            var major = assembly.GetName().Version.Major.ToString();

            // For example, product "Tool", major 3 and no name give "Tool 3"; Trim removes the
            // trailing space.
            return string.Format("{0} {1} {2}", productName, major, name).Trim();
        }
    }
}
