namespace SYRETIA.Runtime
{
    using System.ComponentModel;
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registrator
    {
        private static readonly LocalDirHandler LocalDirectoryHandler;
        private static readonly XmlHandler XMLHandler;

        /// <summary>
        /// Runs once before the first use. If directory verification or XmlHandler creation throws,
        /// every later call into this class fails with TypeInitializationException.
        /// </summary>
        static Registrator()
        {
            LocalDirectoryHandler = new LocalDirHandler();

            //Initialize the Registrator and prepare environment
            XMLHandler = new XmlHandler(LocalDirectoryHandler.VerifyDirectoryStructure());
        }

        /// <summary>
        /// Arguments are passed on unchecked. UpdateXML needs all three to be non-null.
        /// </summary>
        internal static void RegisterApplication(string softwareId, string applicationPath, string executable)
        {
            /* 
               See comments in LocalDirHandler about DACL issues.
               Currently we check if the folders exists -> if not, we try to create a new one
               - if we need to run with administrator privileges, we can assign permissions here,
               -> this allows the "user" to download and replace files without administrator privileges.
            */
            XMLHandler.UpdateXML(softwareId, applicationPath, executable);
        }
    }
}
