namespace IXVEVO.Models.Core
{
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Application wide settings of the process.
    /// </summary>
    public static class AppSettings
    {
        /// <summary>
        /// Makes the folder of the entry assembly the current directory, so that relative paths
        /// resolve beside the executable whatever folder it was started from.
        /// </summary>
        public static void AdjustCurrentDirectory()
        {
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
        }
    }
}
