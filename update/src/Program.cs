/*
 * Runs as a pre-install step. On Windows 8 or later, it stops if the registry holds an App Paths
 * entry for the installed program: it shows a localized message and opens the uninstall control
 * panel. Otherwise it runs ExportPI8.exe and then RemoveDB.exe, looked up relative to the working
 * directory, and waits for each to exit. If either file is missing, it pauses for Enter.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using Microsoft.Win32;

namespace update
{
    class Program
    {
        static void Main(string[] args)
        {
            // Windows8以降の場合、以下のレジストリキーが存在したら、メッセージを表示して終了
            OperatingSystem os = Environment.OSVersion;
            // Folds the major and minor versions into one number, e.g. 6 + 2 × 0.1 = 6.2, so the
            // check below holds from Windows 8 on.
            double ver = os.Version.Major + (os.Version.Minor * 0.1);

            if (ver >= 6.2)
            {
                // Registry read failures are swallowed, so the install continues as if the key
                // were absent.
                try
                {
                    string subKey = "Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\N8000.exe";
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey(subKey);
                    if (rk != null)
                    {
                        rk.Close();
                        // Only a Japanese UI culture gets the Japanese text; every other language
                        // gets English.
                        if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ja")
                        {
                            Console.WriteLine("Windows 8 以降の場合は、インストール済みの「N-8000設定ソフトウェア」をアンインストールした後、インストールしてください。");
                        }
                        else
                        {
                            Console.WriteLine("If running on Windows 8 or later, please uninstall the installed N-8000 Setting Software before installing this software.");
                        }
                        Process.Start("appwiz.cpl");
                        // Keeps the console open after the control panel launches, so the user can
                        // read the message before exit.
                        Console.ReadLine();
                        return;
                    }
                }
                catch { }
            }

            Console.WriteLine("Preparing to install the N-8000 setting software...");

            // 既存データをエクスポートする
            if (File.Exists("ExportPI8.exe"))
            {
                Console.WriteLine("  -Backup previous data...");
                Process p = Process.Start("ExportPI8.exe");
                // Waiting ensures the export has finished before the database check starts.
                p.WaitForExit();

                // データベースの整合性に問題があれば、データベースを削除して初期化する
                if (File.Exists("RemoveDB.exe"))
                {
                    Console.WriteLine("  -Checking database...");
                    p = Process.Start("RemoveDB.exe");
                    p.WaitForExit();
                }
                else
                {
                    Console.WriteLine("*** ERROR *** : RemoveDB.exe not found!");
                    Console.WriteLine("\nInstallation interrupted. Press Enter key.");
                    Console.ReadLine();
                }
            }
            else
            {
                Console.WriteLine("*** ERROR *** : ExportPI8.exe not found!");
                Console.WriteLine("\nInstallation interrupted. Press Enter key.");
                Console.ReadLine();
            }
        }
    }
}
