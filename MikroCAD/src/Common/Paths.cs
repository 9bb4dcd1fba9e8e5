namespace Common
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public class Paths
    {
        /// <summary>
        /// Returns the name of this application. This name serves as a
        /// base for the application data path.
        /// </summary>
        public static string ApplicationName()
        {
            // GetEntryAssembly returns null when no managed entry point exists, for example under
            // some hosts, and this line then throws.
            Assembly assembly = Assembly.GetEntryAssembly();
            return assembly.GetName().Name;
        }

        /// <summary>
        /// Returns the path to the currently running executable.
        /// </summary>
        public static string ExecutablePath()
        {
            return Path.GetDirectoryName(Application.ExecutablePath);
        }

        /// <summary>
        /// Determines the path to write application-specific data to. This
        /// path is a sub-folder of the user's settings directory (e.g. c:\documents and settings\username\localsettings\appdata).
        /// Since a user directory has read-write permissions, writing data to this path should
        /// be safe regardless of UAC settings.
        /// </summary>
        public static string ApplicationDataPath()
        {
            // The per-user local data folder plus the entry assembly name. Nothing here creates
            // the directory.
            string specialFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return Path.Combine(specialFolderPath, ApplicationName());
        }

        /// <summary>
        /// Determines the path to write application temp data to. This
        /// path is an application specific temp sub-folder 
        /// Since a user directory has read-write permissions, writing data to this path should
        /// be safe regardless of UAC settings.
        /// </summary>
        public static string TempPath()
        {
            // A subfolder named after the application under the user's temp directory. It is not
            // created here.
            string specialFolderPath = Path.GetTempPath();
            return Path.Combine(specialFolderPath, ApplicationName());
        }

        /// <summary>
        /// Returns the path of the calling assembly.
        /// </summary>
        public static string CallingAssemblyPath()
        {
            // Must be called directly from the assembly whose folder is wanted, since
            // GetCallingAssembly looks one frame up. Inlining can affect which assembly that is.
            Assembly callingAssembly = Assembly.GetCallingAssembly();
            return Path.GetDirectoryName(callingAssembly.Location);
        }
    }
}
