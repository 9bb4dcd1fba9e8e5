namespace MikroCAD
{
    static class Globals
    {
        /// <summary>
        /// The folder for the program settings: the application data folder, which also holds the
        /// settings file and one folder per scanner.
        /// </summary>
        public static string ProgramDirectory
        {
            get { return Common.Paths.ApplicationDataPath(); }
        }
    }
}
