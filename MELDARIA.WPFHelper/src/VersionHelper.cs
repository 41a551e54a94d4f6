/*
 * Returns the file version information of the assembly that calls GetFileVersion, read from that
 * assembly's file on disk.
 */
using System.Reflection;
using System.Diagnostics;
using System.Windows;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// バージョン比較ユーティリティ
    /// </summary>
    public class VersionHelper
    {
        /// <summary>
        /// バージョンを取得する
        /// </summary>
        /// <returns>FileVersionInfo</returns>
        public static FileVersionInfo GetFileVersion()
        {
            // GetCallingAssembly yields the caller's assembly, not this library's.
            Assembly assembly = Assembly.GetCallingAssembly();
            return FileVersionInfo.GetVersionInfo(assembly.Location);
        }

    }
}
