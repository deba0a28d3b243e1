using System.IO;

namespace FenvoVan.Utilities.FileUtils
{
    /// <summary>
    /// Files and folders.
    /// </summary>
    public static class InputOutputUtilities
    {
        public static bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Deletes the file when it exists.
        /// </summary>
        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Copies the file, replacing the target.
        /// </summary>
        public static void CopyFile(string source, string target)
        {
            File.Copy(source, target, true);
        }
    }
}
