/*
 * Runs the built update.exe and RemoveDB.exe under Mono in a fresh temporary folder and checks
 * what they print. Built finds each executable beside the test assembly. Each test copies the
 * programs it needs into the folder, and TestSupport.RunMono returns the captured output. The
 * assertions then look for step messages in a set order, or for error and warning texts.
 */
using System;
using System.IO;
using Xunit;

namespace ConfigurationSoft.Tests
{
    public class ConsoleProgramTests
    {
        /// <summary>
        /// Resolves a name against the test assembly's base directory, where the built executables
        /// are expected to sit.
        /// </summary>
        static string Built(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        [Fact]
        public void Update_StartsExportThenRemoveDB_AndWaitsForEach()
        {
            string folder = TestSupport.TempFolder();
            // Only the copies in the temporary folder are run, so each test controls which
            // programs update.exe can find.
            File.Copy(Built("update.exe"), Path.Combine(folder, "update.exe"));
            // RemoveDB.exe also stands in for ExportPI8.exe: it prints a line when it starts.
            File.Copy(Built("RemoveDB.exe"), Path.Combine(folder, "ExportPI8.exe"));
            File.Copy(Built("RemoveDB.exe"), Path.Combine(folder, "RemoveDB.exe"));

            string output = TestSupport.RunMono(Path.Combine(folder, "update.exe"), folder);

            // Each search starts where the previous text was found, so a missing message (-1) or
            // one printed out of order fails the combined check; the whole output is the failure
            // message.
            int backup = output.IndexOf("-Backup previous data...");
            int firstChild = output.IndexOf("Checking OS version...", backup);
            int check = output.IndexOf("-Checking database...", firstChild);
            // The second child's start line is looked for only after the database check, which
            // shows update waited for the first child before moving on.
            int secondChild = output.IndexOf("Checking OS version...", check);
            Assert.True(backup >= 0 && firstChild > backup && check > firstChild && secondChild > check, output);
        }

        [Fact]
        public void Update_ReportsAMissingProgram()
        {
            string folder = TestSupport.TempFolder();
            File.Copy(Built("update.exe"), Path.Combine(folder, "update.exe"));
            // With only update.exe present the error names ExportPI8.exe; once that file is copied
            // in, the next run names RemoveDB.exe, which fixes the order of the checks.
            Assert.Contains("*** ERROR *** : ExportPI8.exe not found!", TestSupport.RunMono(Path.Combine(folder, "update.exe"), folder));

            File.Copy(Built("RemoveDB.exe"), Path.Combine(folder, "ExportPI8.exe"));
            Assert.Contains("*** ERROR *** : RemoveDB.exe not found!", TestSupport.RunMono(Path.Combine(folder, "update.exe"), folder));
        }

        [Fact]
        public void RemoveDB_RefusesThisPlatform()
        {
            string folder = TestSupport.TempFolder();
            // Runs straight from the build folder with the empty temporary folder as working
            // directory; after the version warning the output must not mention Setup.msi.
            string output = TestSupport.RunMono(Built("RemoveDB.exe"), folder);
            Assert.Contains("*** WARNING *** : Unsupported version!", output);
            Assert.DoesNotContain("Setup.msi", output);
        }
    }
}
