/*
 * Prepares a machine for a new N-8000 package and then starts its installer. Main first stops on
 * older Windows versions. It then reads the application folder from the App Paths registry entry
 * for N8000.exe and reads the file version of ConfigurationSoft.exe in that folder. Only when that
 * version's major part is 2 does it delete the N8000Config database and log files, both from that
 * folder and from the per-user VirtualStore copy. Finally it launches Setup.msi from the current
 * working directory.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;


namespace RemoveDB
{
    class Program
    {
        /// <summary>
        /// The exits that print a warning wait for Enter so the console stays readable, while the
        /// Win32Windows branch and the 5.2 branch return without any message.
        /// </summary>
        static void Main(string[] args)
        {
            Console.WriteLine("Checking OS version...");

            OperatingSystem os = Environment.OSVersion;

            // 6.3     : Win 8.1 or Win2012 R2
            // 6.2     : Win 8 or Win2012
            // 6.1     : Win 7 or WinServer2008 R2
            // 6.0     : Vista or WinServer2008
            // 5.2     : WinServer2003 R2 or WinServer2003 or WinXP 64bit
            // 5.1     : WinXP 32bit
            // 5.0     : Win2000

            switch (os.Platform)
            {
                case PlatformID.Win32S:
                default:
                    Console.WriteLine("*** WARNING *** : Unsupported version!");
                    Console.WriteLine("\nInstallation interrupted. Press Enter key.");
                    Console.ReadLine();
                    return;

                case PlatformID.Win32Windows:
                    // not run
                    return;

                case PlatformID.Win32NT:
                    // Majors 3 and 4 and version 5.0 are refused, 5.1 continues as XP and 5.2
                    // returns silently. Major 6 or any other value falls to the shared branch, so
                    // 10.0 prints the Vista/7 label and carries on.
                    switch (os.Version.Major)
                    {
                        case 3:
                        case 4:
                            Console.WriteLine("*** WARNING *** : Unsupported version!");
                            Console.WriteLine("\nInstallation interrupted. Press Enter key.");
                            Console.ReadLine();
                            return;

                        case 5:
                            if (os.Version.Minor == 0)
                            {
                                Console.WriteLine("*** WARNING *** : Unsupported version!");
                                Console.WriteLine("\nInstallation interrupted. Press Enter key.");
                                Console.ReadLine();
                                return;
                            }
                            else if (os.Version.Minor == 1)
                                Console.WriteLine("       OS: Windows XP");
                            else
                                // not run
                                return;
                            break;

                        case 6:
                        default:
                            Console.WriteLine("       OS: Windows Vista or Windows 7");
                            break;
                    }
                    break;
            }

            Console.WriteLine("Checking previous N-8000 software version...");

            // Stays null unless the key, its value and the executable all exist. A null value
            // skips the cleanup below but still leads to the installer launch.
            FileVersionInfo fileVer = null;
            string regkeyName = @"Software\Microsoft\Windows\CurrentVersion\App Paths\N8000.exe";
            string valueName = "Path";

            try
            {
                Console.WriteLine("  -Checking registry key...");
                // A missing key leaves rk null, so GetValue throws and the catch only prints the
                // message. A missing value leaves path null, and the concatenation below then
                // yields the bare file name, which is checked against the working directory.
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(regkeyName);
                string path = (string)rk.GetValue(valueName);
                rk.Close();

                // Plain concatenation, so the registry value must end with a separator: C:\App\
                // gives C:\App\ConfigurationSoft.exe.
                string exeFilePath = path + @"ConfigurationSoft.exe";

                Console.WriteLine("  -Checking Configuration.exe file existence...");
                if (File.Exists(exeFilePath))
                {
                    Console.WriteLine("    -Checking Configuration.exe file version...");
                    fileVer = FileVersionInfo.GetVersionInfo(exeFilePath);
                    Console.WriteLine("       File version: " + fileVer.FileVersion);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }


            // Only a 2.x installation triggers deletion. Any other major version, or no detected
            // installation, goes straight to the installer.
            if (fileVer != null && fileVer.FileMajorPart == 2)
            {
                Console.WriteLine("Preparing to install new version...");

                try
                {
                    Console.WriteLine("  -Checking registry key...");
                    // The key is read again, so the same null cases apply. Unlike the first block,
                    // a failure here ends Main before the installer starts.
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey(regkeyName);
                    string path = (string)rk.GetValue(valueName);
                    rk.Close();

                    string N8000Configmdf = path + "N8000Config.mdf";

                    Console.WriteLine("  -Checking N8000Config.mdf file existence...");
                    if (File.Exists(N8000Configmdf))
                    {
                        Console.WriteLine("    -Remove N8000Config.mdf");
                        File.Delete(N8000Configmdf);
                    }

                    N8000Configmdf = path + "N8000Config_log.ldf";

                    Console.WriteLine("  -Checking N8000Config_log.ldf file existence...");
                    if (File.Exists(N8000Configmdf))
                    {
                        Console.WriteLine("    -Remove N8000Config_log.ldf");
                        File.Delete(N8000Configmdf);
                    }

                    // The second pair of deletions targets the VirtualStore mirror under local
                    // application data, where UAC redirects writes that were aimed at Program
                    // Files.
                    path = @Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\VirtualStore\Program Files\MELDARIA\N-8000\";

                    N8000Configmdf = path + "N8000Config.mdf";

                    Console.WriteLine("  -Checking N8000Config.mdf file existence (in VirtualStore)...");
                    if (File.Exists(N8000Configmdf))
                    {
                        Console.WriteLine("    -Remove N8000Config.mdf");
                        File.Delete(N8000Configmdf);
                    }

                    N8000Configmdf = path + "N8000Config_log.ldf";

                    Console.WriteLine("  -Checking N8000Config_log.ldf file existence (in VirtualStore)...");
                    if (File.Exists(N8000Configmdf))
                    {
                        Console.WriteLine("    -Remove N8000Config_log.ldf");
                        File.Delete(N8000Configmdf);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);

                    Console.WriteLine("\nInstallation interrupted. Press Enter key.");
                    Console.ReadLine();
                    return;
                }
            }

            Console.WriteLine("It is ready to install new version!");

            // Relative path, so Setup.msi is looked up in the current working directory and not
            // beside this executable. Main does not wait for the started process to finish.
            if (File.Exists("Setup.msi"))
            {
                Console.WriteLine("Running installer...");
                Process.Start("Setup.msi");
            }
            else
            {
                Console.WriteLine("*** ERROR *** : Installer not found!");

                Console.WriteLine("\nInstallation interrupted. Press Enter key.");
                Console.ReadLine();
            }

        }
    }
}
