using System;
using System.IO;

namespace FenvoVan.Utilities.FileUtils
{
    public static class FileNameUtils
    {
        /// <summary>
        /// A name for a temporary file beside the given one, with the same extension.
        /// </summary>
        public static string GetFileTempName(string fullPath)
        {
            return Path.Combine(Path.GetDirectoryName(fullPath), Path.GetFileNameWithoutExtension(fullPath) + "_" + Guid.NewGuid().ToString("N") + Path.GetExtension(fullPath));
        }
    }
}
