using System.IO;
using System.Text;

namespace TorreRix.Engine
{
    /// <summary>
    /// Opens the writers used to save the main workflow file.
    /// </summary>
    internal static class LabelClosureHolder
    {
        /// <summary>
        /// Creates (or truncates) a UTF-8 text file, creating its folder first when it is missing.
        /// </summary>
        internal static StreamWriter SafeCreateTextFile(string path)
        {
            string directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                Directory.CreateDirectory(directory);
            return new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None), new UTF8Encoding(false));
        }

        /// <summary>
        /// Writer over the main workflow file, which is rewritten in full.
        /// </summary>
        internal static StreamWriter GetWorkflowMainFileStreamWriter(string path)
        {
            return SafeCreateTextFile(path);
        }
    }
}
