using System.IO;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// File helpers.
    /// </summary>
    public class FileUtility
    {
        /// <summary>
        /// Reads a whole text file; empty when the file does not exist.
        /// </summary>
        public static string ReadStringFromFile(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return string.Empty;
            }

            return File.ReadAllText(fileName);
        }

        /// <summary>
        /// Creates the folder (and its parents) when it does not exist.
        /// </summary>
        public static void CreateDirectory(string directoryName)
        {
            if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }
        }

        /// <summary>
        /// Deletes the file when it exists.
        /// </summary>
        public static void DeleteFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }
    }
}
