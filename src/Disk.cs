using System;
using System.IO;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Path helpers for depot files.
    /// </summary>
    public static class Disk
    {
        const int MaxPath = 260;

        /// <summary>
        /// Removes the characters a file name may not hold from the file name, and those a path
        /// may not hold from the folder part.
        /// </summary>
        public static string RemoveInvalidChar(string filePath)
        {
            var fileName = Path.GetFileName(filePath);
            var folder = filePath.Substring(0, filePath.Length - fileName.Length);
            return string.Concat(folder.Split(Path.GetInvalidPathChars())) + string.Concat(fileName.Split(Path.GetInvalidFileNameChars()));
        }

        /// <summary>
        /// Cuts the stem of the file name of a path of MAX_PATH characters or more so the whole
        /// path is one shorter, keeping folder and extension; a shorter path is returned as it is.
        /// </summary>
        public static string GetMaxFilePath(string filePath)
        {
            if (filePath.Length < MaxPath) return filePath;
            var fileName = Path.GetFileName(filePath);
            var extension = Path.GetExtension(fileName);
            var stemLength = fileName.Length - extension.Length - (filePath.Length - (MaxPath - 1));
            return filePath.Substring(0, filePath.Length - fileName.Length) + fileName.Substring(0, Math.Max(0, stemLength)) + extension;
        }

        /// <summary>
        /// Joins path with a new unique name and extension, when given; touches no disk.
        /// </summary>
        public static string GetTempFileNameWithFullPath(string path, string extension)
        {
            return Path.Combine(path, Guid.NewGuid().ToString("N") + extension);
        }
    }
}
