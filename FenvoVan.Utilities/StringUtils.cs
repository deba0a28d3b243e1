using System.IO;
using System.Linq;

namespace FenvoVan.Utilities
{
    public static class StringUtils
    {
        /// <summary>
        /// The file name with each character that a file name can't hold replaced by '_'. Folder
        /// separators stay, so the name may lead into subfolders.
        /// </summary>
        public static string PrepareFileName(string fileName)
        {
            char[] invalid = Path.GetInvalidFileNameChars().Where(c => c != '\\' && c != '/').ToArray();
            return new string(fileName.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }
    }
}
