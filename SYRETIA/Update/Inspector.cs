namespace SYRETIA.Update
{
    using System.Reflection;
    using Runtime;

    /// <summary>
    /// Public entry points for registering applications with the update inspector.
    /// </summary>
    public static class Inspector
    {
        /// <summary>
        ///     Register the calling application to the Update Inspector App.
        /// </summary>
        public static void RegisterApplication()
        {
            // The assembly that called RegisterApplication supplies the product name, location and
            // executable.
            var assembly = Assembly.GetCallingAssembly();

            var softwareId = SubFunctions.GetSoftwareID(assembly);
            var appRootPath = SubFunctions.BuildRootPath(SubFunctions.GetAssemblyDirectory(assembly));
            var executable = SubFunctions.GetExecutableName(assembly);

            // Any missing value, such as no product name or no existing root folder, makes the
            // call return without registering.
            if (string.IsNullOrEmpty(softwareId) || string.IsNullOrEmpty(appRootPath) ||
                string.IsNullOrEmpty(executable)) return;

            Registrator.RegisterApplication(softwareId, appRootPath, executable);
        }

        /// <summary>
        ///     Register ANY application to the Update Inspector App.
        /// </summary>
        /// <param name="softwareID">Software ID that the Update will be associated with</param>
        /// <param name="updateRootFolderPath">The path that all files within will be updated</param>
        /// <param name="compareFile">(Optional) The file that will be compared when checking the application</param>
        public static void RegisterApplication(string softwareID, string updateRootFolderPath, string compareFile = null
            )
        {
            // Null becomes empty because matching trims this value. The other two arguments are
            // passed on unchecked and must be non-null.
            if (string.IsNullOrEmpty(compareFile))
                compareFile = "";

            Registrator.RegisterApplication(softwareID, updateRootFolderPath, compareFile);
        }
    }
}
