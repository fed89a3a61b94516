using System.IO;

namespace LantaLix.PrintConnector
{
    public static class FileExtensions
    {
        /// <summary>
        /// True while another process holds the file open for writing; a missing file is not
        /// locked.
        /// </summary>
        public static bool IsFileLocked(this string path)
        {
            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    return false;
                }
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// Removes the folder with everything in it; a missing folder is left alone.
        /// </summary>
        public static void DeleteDirectory(string path)
        {
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                Directory.Delete(path, true);
        }
    }
}
